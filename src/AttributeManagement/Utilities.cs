/*
 * Static helpers with no shared state. They create the plugins folder under the customer objects
 * location when it is missing, and convert fonts to and from strings, using the Windows font
 * registry to find the TrueType file. They also convert paths between absolute and
 * experiment-relative form, format colors as text, and resolve macros and the executable path. The
 * project, macro and executable lookups each build a new ServiceProvider on every call and ask it
 * for the needed service.
 */
using torneTec.Common.Configuration;
using torneTec.Common.ServiceProvider;
using torneTec.ProjectExperimentInternalLib5;
using MDLCommonInterfaces;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;

namespace torneTec.AttributeManagement
{
    internal class Utilities
    {
        #region paths

        /// <summary>
        /// Every call checks for the folder and creates it if it is missing, so callers always
        /// receive a path that exists. Exceptions from Directory.CreateDirectory are not caught
        /// here.
        /// </summary>
        internal static string GetPluginsPath()
        {
            torneTec.LibraryConfigurationProvider.LibraryConfigurationProvider libProvider = new torneTec.LibraryConfigurationProvider.LibraryConfigurationProvider();

            // take customer objects path as default
            string customerObjectsPath = libProvider.CustomerObjectsLocation;

            // applend plugins to default path
            string pluginsPath = Path.Combine(customerObjectsPath, "plugins");

            // ensure that path exists
            if (!Directory.Exists(pluginsPath))
            {
                Directory.CreateDirectory(pluginsPath);
            }

            return pluginsPath;
        }

        #endregion

        #region fonts

        /// <summary>
        /// Any conversion exception becomes null. A converter result that is not a Font also
        /// becomes null through the "as" cast.
        /// </summary>
        internal static Font GetFont(string fontAsString)
        {
            try
            {
                var fontConverter = TypeDescriptor.GetConverter(typeof(Font));
                return fontConverter.ConvertFromString(fontAsString) as Font;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// A null font gives an empty string. Otherwise the result is the converter's name-and-size
        /// text, a colon, then the TTF file name, which is empty when no registry match is found.
        /// </summary>
        internal static string GetFontAsString(Font font)
        {
            var fontAsString = new StringBuilder();

            if (font != null)
            {
                var converter = TypeDescriptor.GetConverter(typeof(Font));
                // append name and size
                fontAsString.Append(converter.ConvertToString(font));

                // append ttf file name on filesystem
                fontAsString.Append(":");
                fontAsString.Append(GetTtfFileName(font.Name, font.Style));
            }

            return fontAsString.ToString();
        }

        /// <summary>
        /// Builds a value name as used under the Windows Fonts registry key, for example "Arial",
        /// Bold | Italic gives "Arial Bold Italic (TrueType)". FontStyle.Regular is zero, so the
        /// first test is true for any style, and "Regular" is added exactly when printRegular is
        /// set.
        /// </summary>
        public static string GetFontRegistryString(string fontName, FontStyle style, bool printRegular = false)
        {
            var fontRegistryString = new StringBuilder(fontName);

            // if caller wants it ( printRegular ) add regular to search string
            if (((style & FontStyle.Regular) == FontStyle.Regular) & printRegular)
            {
                fontRegistryString.Append(" ");
                fontRegistryString.Append(FontStyle.Regular);
            }

            // bold?
            if ((style & FontStyle.Bold) == FontStyle.Bold)
            {
                fontRegistryString.Append(" ");
                fontRegistryString.Append(FontStyle.Bold);
            }

            // italic?
            if ((style & FontStyle.Italic) == FontStyle.Italic)
            {
                fontRegistryString.Append(" ");
                fontRegistryString.Append(FontStyle.Italic);
            }

            // install type is true type
            fontRegistryString.Append(" (TrueType)");

            return fontRegistryString.ToString();
        }

        /// <summary>
        /// Tries four value names and returns the first registry value found. For "Consolas" with
        /// Bold these are "Consolas Bold (TrueType)", "Consolas Regular (TrueType)", "Consolas
        /// (TrueType)" and finally "Arial (TrueType)". Returns an empty string if the key or every
        /// name is missing.
        /// </summary>
        public static string GetTtfFileName(string fontName, FontStyle fontStyle)
        {
            // font registry base path
            var fontKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\Fonts\");

            if (fontKey == null)
            {
                return string.Empty;
            }

            // search for first match in the order <fontName, Attribute>, <fontName, Regular>, <fontName>, <arial> respectively
            var registryValue = GetFontRegistryString(fontName, fontStyle);
            var value = fontKey.GetValue(registryValue);

            if (value != null)
            {
                return value.ToString();
            }

            registryValue = GetFontRegistryString(fontName, FontStyle.Regular, printRegular: true);
            value = fontKey.GetValue(registryValue);

            if (value != null)
            {
                return value.ToString();
            }

            registryValue = GetFontRegistryString(fontName, FontStyle.Regular);
            value = fontKey.GetValue(registryValue);

            if (value != null)
            {
                return value.ToString();
            }

            registryValue = GetFontRegistryString("Arial", FontStyle.Regular);
            value = fontKey.GetValue(registryValue);

            if (value != null)
            {
                return value.ToString();
            }

            return string.Empty;
        }
        #endregion fonts

        #region paths
        /// <summary>
        /// Compares backslash-separated segments case-sensitively from the start. With relativeTo
        /// "C:\a\b" and absolutePath "C:\a\c\d.txt", the common root ends at index 1 ("a"). That
        /// adds one ".." for "b", then appends "c" and "d.txt". When even the first segment
        /// differs, as with another drive, absolutePath is returned unchanged.
        /// </summary>
        public static string Absolute2RelativePath(string relativeTo, string absolutePath)
		{
            // Split the two paths into compontents using the backslash separator.
            string[] levelsRelative = relativeTo.Split('\\');
            string[] levelsPath = absolutePath.Split('\\');

            // Build up the relative path.
            StringBuilder relativePath = new StringBuilder();

            // Get the shortest of the two paths.
            int len = levelsRelative.Length < levelsPath.Length
                ? levelsRelative.Length
                : levelsPath.Length;

            // Use to determine where in the loop we exited.
            int lastCommonRoot = -1;
            int index;

            // Find common root
            for (index = 0; index < len; ++index)
            {
                if (levelsRelative[index] != levelsPath[index])
                { 
                    break;
                }

                lastCommonRoot = index;
            }

            // If we didn't find a common prefix
            if (lastCommonRoot == -1)
            {
                // Append the absolute path as is
                relativePath.Append(absolutePath);
            }
            else
            {
                // Go back to the common root
                relativePath.Append(@".\");
                
                // Each remaining non-empty segment of relativeTo is one level up. Empty segments
                // from a trailing or doubled backslash add nothing.
                for (index = lastCommonRoot + 1; index < levelsRelative.Length; ++index)
                {
                    if (levelsRelative[index].Length > 0)
                    {
                        relativePath.Append(@"\..");
                    }
                }

                // Append the differing segments of the path.
                for (index = lastCommonRoot + 1; index < levelsPath.Length; ++index)
                {
                    relativePath.Append(@"\" + levelsPath[index]);
                }
            }

            // Return
            return relativePath.ToString().TrimStart('\\');
        }

        /// <summary>
        /// Leading backslashes are trimmed so Path.Combine does not treat the second part as rooted
        /// and discard the experiment path. GetFullPath then collapses ".." segments produced by
        /// Absolute2RelativePath.
        /// </summary>
        public static string ConvertExperimentRelativePathToAbsolute(string relativePathToExperiment)
        {
            return Path.GetFullPath(Path.Combine(CurrentExperimentPath, relativePathToExperiment.TrimStart('\\')));
        }

        public static string ConvertAbsolutePathToExperimentRelative(string absolutePath)
        {
            return Absolute2RelativePath(CurrentExperimentPath, absolutePath);
        }

        /// <summary>
        /// Looked up anew on each access. It needs the project manager service, an active project
        /// and an active experiment to be present.
        /// </summary>
        private static string CurrentExperimentPath
        {
            get
            {
                var serviceProvider = new ServiceProvider();
                var projectManager = serviceProvider.GetService(typeof(IDSProjectManager).GUID) as IDSProjectManager;
                return projectManager.GetActiveProject().GetActiveExperiment().WorkingRoot;
            }
        }
        #endregion

        #region colors

        /// <summary>
        /// Produces "255 R G B" with a fixed leading 255, for example pure red gives "255 255 0 0".
        /// The input color's own alpha is not used.
        /// </summary>
        internal static string ConvertColorToString(Color colorToConvert)
        {
            StringBuilder colorAsString = new StringBuilder("255");
            colorAsString.Append(" ");
            colorAsString.Append(colorToConvert.R);
            colorAsString.Append(" ");
            colorAsString.Append(colorToConvert.G);
            colorAsString.Append(" ");
            colorAsString.Append(colorToConvert.B);

            return colorAsString.ToString();
        }

		#endregion

		#region macros
		/// <summary>
		/// Method to replace macros in path with datamodel source as position of search.
		/// </summary>
		/// <param name="path">Path string possibly containing macros</param>
		/// <returns>A path string with replaced macro where it was possible</returns>
		internal static string ReplaceMacro(string path, string internalID = "")
		{
			// When no property grid info provider service is available, the path is returned
			// unchanged. Otherwise the provider resolves it, using internalID as the lookup
			// context.
			var serviceProvider = new ServiceProvider();

			var provider = serviceProvider.GetService(typeof(IPropertyGridInfoProvider).GUID) as IPropertyGridInfoProvider;

			if (provider == null)
			{
				return path;
			}

			return provider.GetAbsolutePath(path, internalID);
		}

		#endregion

		internal static string GetExecutablePath()
		{
			var serviceProvider = new ServiceProvider();

			// The accessor comes from a fresh ServiceProvider on each call, and its ExecutablePath
			// is returned as given.
			IEnvironmentAccessor2 accessor = serviceProvider.GetService(typeof(IEnvironmentAccessor2).GUID) as IEnvironmentAccessor2;
			return accessor.ExecutablePath;
		}
	}
}
