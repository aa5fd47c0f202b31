using System;

namespace torneTec.AttributeManagement
{
    using System.Drawing;

    #region IPGRange
    /// <summary>
    /// Range
    /// </summary>
    public interface IPGRange
    {
        /// <summary>
        /// Undefined value
        /// </summary>
        float MinRange { get;  set; }

        /// <summary>
        /// Undefined value
        /// </summary>
        float MaxRange { get;  set; }

        /// <summary>
        /// Undefined value
        /// </summary>
        Color UnderRangeColor { get;  set; }

        /// <summary>
        /// Undefined Value
        /// </summary>
        Color WithinRangeColor { get;  set; }

        /// <summary>
        /// Undefined Value
        /// </summary>
        Color OverRangeColor { get;  set; }
    }

    #endregion

    #region IPGNumericSettings

    /// <summary>
    /// Numeric
    /// </summary>
    public interface IPGNumericSettings
    {
        /// <summary>
        /// Undefined value
        /// </summary>
        bool Enabled { get;  set; }

        /// <summary>
        /// Undefined value
        /// </summary>
        int PreDecimal { get;  set; }

        /// <summary>
        /// Undefined value
        /// </summary>
        int Decimal { get;  set; }

        /// <summary>
        /// Undefined value
        /// </summary>
        ContentAlignment Alignment { get;  set; }
    }
    #endregion
    #region IPGInstrumentColor

    /// <summary>
    /// Instrument color
    /// </summary>
    public interface IPGInstrumentColor
    {
        /// <summary>
        /// Undefined value
        /// </summary>
        Color InstrumentColor { get;  set; }

        /// <summary>
        /// Undefined value
        /// </summary>
        bool BackgroundEnabled { get;  set; }

        /// <summary>
        /// Undefined value
        /// </summary>
        Color BackgroundColor { get;  set; }
    }
    #endregion
    #region IPGScale

    /// <summary>
    /// Scale
    /// </summary>
    public interface IPGScale
    {
        /// <summary>
        /// Undefined value
        /// </summary>
        float MinValue { get;  set; }

        /// <summary>
        /// Undefined value
        /// </summary>
        float MaxValue { get;  set; }

        /// <summary>
        /// Undefined value
        /// </summary>
        float TicStart { get;  set; }

        /// <summary>
        /// Undefined value
        /// </summary>
        float TicDelta { get;  set; }

        /// <summary>
        /// Undefined value
        /// </summary>
        float MinorCount { get;  set; }
    }

    #endregion


    /// <summary>
    /// Instrument
    /// </summary>
    public interface IPGInstrument
    {
        /// <summary>
        /// Undefined value
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Undefined value
        /// </summary>
        string SignalName { get; set; }

        /// <summary>
        /// Undefined value
        /// </summary>
        string Unit { get; }

        /// <summary>
        /// Undefined value
        /// </summary>
        string AttachedTo { get; set; }

        /// <summary>
        /// Undefined value
        /// </summary>
        InstrumentType InstrumentType { get; set; }

        /// <summary>
        /// Undefined value
        /// </summary>
        string Observer { get; set; }

        /// <summary>
        /// Undefined value
        /// </summary>
        float XOffset { get; set; }

        /// <summary>
        /// Undefined value
        /// </summary>
        float YOffset { get; set; }

        /// <summary>
        /// Undefined value
        /// </summary>
        float Width { get; set; }

        /// <summary>
        /// Undefined value
        /// </summary>
        float Height { get; set; }

        /// <summary>
        /// Undefined value
        /// </summary>
        bool IsVertical { get; set; }

        /// <summary>
        /// Undefined value
        /// </summary>
        InstrumentForm Form { get; set; }

        /// <summary>
        /// Range
        /// </summary>
        IPGRange Range { get; }

        /// <summary>
        /// Numeric
        /// </summary>
        IPGNumericSettings Numeric { get; }
        
        /// <summary>
        /// Instrument color
        /// </summary>
        IPGInstrumentColor Color { get; }
        
        /// <summary>
        /// Scale
        /// </summary>
        IPGScale Scale { get; }
    }
}
