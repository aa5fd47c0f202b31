using System;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Static Object
    /// </summary>
    public interface IPGStaticObject
    {
        /// <summary>
        /// Undefined value
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Undefined value
        /// </summary>
        string FilePath { get; }

        /// <summary>
        /// Undefined value
        /// </summary>
        bool IsVisible { get; set; }

        /// <summary>
        /// Undefined value
        /// </summary>
        bool IsSelectable { get; set; }

        /// <summary>
        /// Undefined value
        /// </summary>
        bool IsFixedToWorld { get; set; }

        /// <summary>
        /// Undefined value
        /// </summary>
        bool IsGrouped { get; }
        
        /// <summary>
        /// Undefined value
        /// </summary>
        DefaultObjectType CreateAs { get; set; }

        /// <summary>
        /// Undefined value
        /// </summary>
        RenderMode RenderMode { get; set; }

        /// <summary>
        /// Undefined value
        /// </summary>
        float Transparency { get; set; }

        /// <summary>
        /// Undefined value
        /// </summary>
        float XPosition { get; set; }

        /// <summary>
        /// Undefined value
        /// </summary>
        float YPosition { get; set; }

        /// <summary>
        /// Undefined value
        /// </summary>
        float ZPosition { get; set; }

        /// <summary>
        /// Undefined value
        /// </summary>
        float XRotation { get; set; }

        /// <summary>
        /// Undefined value
        /// </summary>
        float YRotation { get; set; }

        /// <summary>
        /// Undefined value
        /// </summary>
        float ZRotation { get; set; }

        /// <summary>
        /// Undefined value
        /// </summary>
        float XScale { get; set; }

        /// <summary>
        /// Undefined value
        /// </summary>
        float YScale { get; set; }

        /// <summary>
        /// Undefined value
        /// </summary>
        float ZScale { get; set; }

        /// <summary>
        /// Keywords
        /// </summary>
        string Keywords { get; set; }
    }
}
