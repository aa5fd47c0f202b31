/*
 * Builds collection items for two kinds of state: each factory first asks the base range factory
 * for an item with a name, range bounds and inclusive flags, then, only when an item comes back,
 * adds its own attributes, either a picture path or a text with its color.
 */
using System.Drawing;
using torneTec.Visualization.PropertyGrid;
using System.Drawing.Design;

namespace torneTec.AttributeManagement.Attributes
{
    internal class PictureStateCollectionAttribute : RangeCollectionAttribute
    {
        #region Static methods

        internal static CollectionItem CreateCollectionItem(string name = null, float minrange = 0, float maxrange = 0, string ledColor = null, 
            bool includeMin = true, bool includeMax = true, string picturePath = null, string pictureStyle = "0")
        {
            // Qualifying the call with the base class selects the base factory instead of this
            // one.
            var result = RangeCollectionAttribute.CreateCollectionItem(name,  minrange,  maxrange, includeMin , includeMax);
            // A null item from the base factory is returned unchanged, so callers must check for
            // null.
            if(result != null)
            {
                result.AddAttribute("picture_path", picturePath, "string");
            }
            return result;
        }
        #endregion
    }


    internal class TextStateCollectionAttribute : RangeCollectionAttribute
    {
            #region Static methods

        internal static CollectionItem CreateCollectionItem(string name = null, float minrange = 0, float maxrange = 0, bool includeMin = true, bool includeMax = true,
           string text ="", string textColor = null)
        {
            
            var result = RangeCollectionAttribute.CreateCollectionItem(name, minrange, maxrange, includeMin, includeMax);
            if(result != null)
            {
                result.AddAttribute("text", text, "string");
                // A missing color defaults to black and is stored as text under the "intTupel4"
                // type.
                if (textColor == null)
                {
                    textColor = Utilities.ConvertColorToString(Color.Black);
                }
                result.AddAttribute("text_color", textColor, "intTupel4");
            }
            return result;
        }

        #endregion

    }
}
