/*
 * Shows a drop-down list of lens profiles for a property grid entry. The edited PGCameraAdobe's
 * parent supplies a collection attribute named "lens_informations", each item of which is turned
 * into a string by the grid object and added to a LensProfileListControl. The string chosen there
 * becomes the new property value.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace torneTec.AttributeManagement
{
    internal class LensProfileListTypeEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService service = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (service != null)
            {                                             
                // The context instance is read as an object array and only its first element is
                // used, so with several objects selected the lens list comes from the first one
                // alone.
                object[] pgObject = (object[])context.Instance;
                dynamic pg = pgObject[0] as PGCameraAdobe;               
                CollectionElementAttribute collAtt =  pg.Parent.GetAttribute("lens_informations") as CollectionElementAttribute;

                var lensControl = new LensProfileListControl(service, value);
                foreach (CollectionItem item in collAtt.CollectionItemList)
                {
                    lensControl.addItem(pg.GetLiAsString(item));
                }
                service.DropDownControl(lensControl);              
                return lensControl.SelectedLensString;
            }
            // Without an editor service the value comes back as an empty string instead of the old
            // value.
            return String.Empty;
        }
    }
}
