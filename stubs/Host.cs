// Stand-ins for the host program's interfaces that the add-on asks the service provider for
// (environment, project manager, library configuration, the application handed to
// IInteropBase.Initialize) and the host's type library MDLCommonInterfaces. Written from the
// add-on's calls; the host program implements and registers them.
using System;
using System.Runtime.InteropServices;

namespace torneTec.Common.Configuration
{
    [Guid("5B0F3E43-3D5E-4E0B-9B43-3B7B1E3C2A01")]
    public interface IEnvironmentAccessor2
    {
        /// <summary>The folder of the host's executable.</summary>
        string ExecutablePath { get; }
    }
}

namespace torneTec.ProjectExperimentInternalLib5
{
    [Guid("5B0F3E43-3D5E-4E0B-9B43-3B7B1E3C2A02")]
    public interface IDSProjectManager
    {
        IDSProject GetActiveProject();
    }

    public interface IDSProject
    {
        IDSExperiment GetActiveExperiment();
    }

    public interface IDSExperiment
    {
        string WorkingRoot { get; }
    }
}

namespace torneTec.LibraryConfigurationProvider
{
    /// <summary>Where the host's libraries of customer objects lie: the LIBRARY_CUSTOMER_OBJECTS environment variable, else empty.</summary>
    public class LibraryConfigurationProvider
    {
        public string CustomerObjectsLocation => Environment.GetEnvironmentVariable("LIBRARY_CUSTOMER_OBJECTS") ?? string.Empty;
    }
}

namespace torneTec.XDeskFrameLib2
{
    /// <summary>The host application as handed to an add-on.</summary>
    public interface _Application
    {
    }
}

namespace MDLCommonInterfaces
{
    [Guid("303A0FDB-D179-4960-A32C-A5BE462450F2")]
    public interface IPropertyGridInfoProvider
    {
        void GetDataStreamNames(out string[] ret);
        void GetSignalDataNames(out string[] ret);
        void GetMovableNames(out string[] ret);
        void GetObserverNames(out string[] ret);
        void GetSubObjectStateNames(string id, out string[] ret);
        void IsAdvancedLighting(ref bool advancedLighting);
        void IsCSVLookUpTableValid(string path, ref bool valid);
        void AdditionalLaserOutputmodesAccesible(out bool accessible);
        string GetAbsolutePath(string path, string id);
    }

    [Guid("5B0F3E43-3D5E-4E0B-9B43-3B7B1E3C2A03")]
    public interface ISensorSimConnections
    {
        string[] ConnectionNames { get; }
    }

    public enum InstrumentPositionMode { PercentageMode, PixelMode }

    public enum CameraSensorOutputMode { Color, Grayscale }

    public enum CameraSensorPatternpixelMode { red, green, blue, luminance, custom }

    public enum LightType { Directional, Point, Spot }

    public enum LightSourceType { LightSourceType_None, LightSourceType_Laser, ColorObject }

    public enum MatrixAccessorType { Complex, Buffered }

    public enum PictureStyle { PICTURE_STYLE_ORIGINAL, PICTURE_STYLE_STRETCHED, PICTURE_STYLE_TILED }

    public enum PointCloudColorMode { Intensity, Distance, Height }

    public enum AxisMode { X, Y, Z }

    public enum eCsmHelpTopic
    {
        htPgAtmosphericsApplyPreset,
        htPgAtmosphericsAttribSetName,
        htPgAtmosphericsFog,
        htPgAtmosphericsFogColor,
        htPgAtmosphericsFogDensity,
        htPgAtmosphericsFogEnabled,
        htPgAtmosphericsFogRange,
        htPgAtmosphericsMode,
        htPgAtmosphericsRain,
        htPgAtmosphericsShadow,
        htPgAtmosphericsSnow,
        htPgAtmosphericsSunLight,
        htPgSunLightElevation
    }
}
