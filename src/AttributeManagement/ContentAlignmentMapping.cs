/*
 * Maps each of the nine ContentAlignment values to an integer code from 0 to 8, numbered row by
 * row from top to bottom and left to right within a row, so a code equals row times three plus
 * column.
 */
namespace torneTec.AttributeManagement
{
    using System.Collections.Generic;
    using System.Drawing;

    /// <summary>
    /// Holds no state beyond the one shared static dictionary and defines no methods of its own.
    /// </summary>
    internal class ContentAlignmentMapping
    {
        /// <summary>
        /// Worked example: MiddleRight is row 1, column 2, giving 1 * 3 + 2 = 5; a value outside
        /// these nine keys has no entry, so the indexer throws KeyNotFoundException.
        /// </summary>
        internal static Dictionary<ContentAlignment, int> ContentMapping = new Dictionary<ContentAlignment, int>()
                                                                               {
                                                                                   { ContentAlignment.TopLeft, 0 }, 
                                                                                   { ContentAlignment.TopCenter, 1 }, 
                                                                                   { ContentAlignment.TopRight, 2 }, 
                                                                                   { ContentAlignment.MiddleLeft, 3 },
                                                                                   { ContentAlignment.MiddleCenter, 4 }, 
                                                                                   { ContentAlignment.MiddleRight, 5 }, 
                                                                                   { ContentAlignment.BottomLeft, 6 },
                                                                                   { ContentAlignment.BottomCenter, 7 },
                                                                                   { ContentAlignment.BottomRight, 8 }
                                                                               };
    }
}
