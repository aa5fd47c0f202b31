/*
 * Presents the attributes of a library object, held by the parent AttributeSet, as typed
 * properties for a property grid. The class keeps no fields of its own: every getter and setter
 * passes Parent and an AttributeConstants key to AttributeAssignmentHelper, which reads or writes
 * the value. Some properties convert between stored and shown units, such as fractions shown as
 * percentages. Others split a stored three-element array into X, Y and Z properties. Attributes on
 * each property give its category, localized name and description, sort order, help topic, ranges,
 * spin steps, format and links to other properties. When the scene object reports a change, the
 * override maps the attribute name to the property names that depend on it and raises change
 * notifications after the base class has handled the event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using torneTec.Common.MessageHandler;
using torneTec.Visualization;
using torneTec.Visualization.PropertyGrid;
using MDLCommonInterfaces;
using torneTec.AttributeManagement.Properties;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Class for the static object attribute set
    /// </summary>
    public class PgLibraryManagerObjectAttributeSet : PgAttributeSet
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PgLibraryManagerObjectAttributeSet" /> class.
        /// </summary>
        public PgLibraryManagerObjectAttributeSet(AttributeSet parent)
            : base(parent)
        {
        }
        #region Properties
        /// <summary>
        /// Read-only object name taken from the Name attribute. With no setter it can't be written
        /// through this class, though the scene can still change it; the change handler below
        /// refreshes it when that happens.
        /// </summary>
        [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDisplayName("NAME_ATTRIBUTESET_NAME", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDescription("DESC_ATTRIBUTESET_SETNAME", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [SortOrder(21)]
        [HelpID((int)HelpContext.StaticObjectName)]
        public string Name
        {
            get
            {
                // Reads the attribute as a string from Parent with no conversion, so the grid
                // shows exactly what the attribute set holds.
                return AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, AttributeConstants.Name);
            }
        }
        
        /// <summary>
        /// Read-only path of the object's file, stored under StaticObjectFilePath. No case in the
        /// change handler below names this attribute, so a scene change to it raises no
        /// notification from this class.
        /// </summary>
        [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDisplayName("NAME_OBJECT_FILEPATH", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDescription("DESC_OBJECT_FILEPATH", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [SortOrder(20)]
        [HelpID((int)HelpContext.ObjectFilePath)]
        public string FilePath
        {
            get
            {
                // Reads the path as a plain string with no formatting or checks.
                return AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, AttributeConstants.StaticObjectFilePath);
            }
        }

        /// <summary>
        /// Visibility flag, read and written through the helper's boolean accessors under the
        /// Visible attribute.
        /// </summary>
        [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDisplayName("NAME_OBJECT_VISIBLE", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDescription("DESC_OBJECT_VISIBLE", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [SortOrder(18)]
        [HelpID((int)HelpContext.StaticObjectVisible)]
        public bool IsVisible
        {
            get
            {
                // GetBooleanValue is used instead of the generic accessor, so any bool conversion
                // of the stored value is left to the helper.
                return AttributeAssignmentHelper.GetBooleanValue(Parent, AttributeConstants.Visible);
            }
            set
            {
                AttributeAssignmentHelper.SetBooleanValue(Parent, AttributeConstants.Visible, value);
            }
        }

        /// <summary>
        /// Selectable flag, stored under the Selectable attribute. Writes go straight to Parent,
        /// and the change handler refreshes the grid when the scene reports the attribute.
        /// </summary>
        [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDisplayName("NAME_OBJECT_SELECTABLE", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDescription("DESC_OBJECT_SELECTABLE", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [SortOrder(17)]
        [HelpID((int)HelpContext.StaticObjectIsSelectable)]
        public bool IsSelectable
        {
            get
            {
                return AttributeAssignmentHelper.GetBooleanValue(Parent, AttributeConstants.Selectable);
            }
            set
            {
                AttributeAssignmentHelper.SetBooleanValue(Parent, AttributeConstants.Selectable, value);
            }
        }

        /// <summary>
        /// Flag stored under FixedToWorld. Unlike its neighbours, its help ID is written as a
        /// literal integer rather than as a HelpContext member.
        /// </summary>
        [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDisplayName("NAME_OBJECT_FIXEDTO_WORLD", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDescription("DESC_OBJECT_FIXEDTO_WORLD", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [SortOrder(16)]
        [HelpID(260046870)]
        public bool IsFixedToWorld
        {
            get
            {
                return AttributeAssignmentHelper.GetBooleanValue(Parent, AttributeConstants.FixedToWorld);
            }
            set
            {
                AttributeAssignmentHelper.SetBooleanValue(Parent, AttributeConstants.FixedToWorld, value);
            }
        }

        /// <summary>
        /// Read-only grouping flag. Its DependencyMaster key is the same string that
        /// UseCustomColors names in its DependencyBinding, which is how the grid ties the two
        /// properties together.
        /// </summary>
        [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDisplayName("NAME_OBJECT_GROUPED", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDescription("DESC_OBJECT_GROUPED", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [SortOrder(15)]
        [DependencyMaster("B4AE6EF3-A8D0-418C-B5CC-50E4370A8791")]
        [HelpID((int)HelpContext.StaticObjectIsGrouped)]
        public bool IsGrouped
        {
            get
            {
                // Only a getter exists, so the grouped state can be shown here but not changed
                // through this class.
                return AttributeAssignmentHelper.GetBooleanValue(Parent, AttributeConstants.Grouped);
            }
        }

        /// <summary>
        /// Read-only instancing flag. It is the only property in this class with no SortOrder
        /// attribute, so its position follows whatever the grid does for unsorted entries.
        /// </summary>
        [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDisplayName("NAME_OBJECT_INSTANCED", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDescription("DESC_OBJECT_INSTANCED", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [HelpID((int)HelpContext.StaticObjectInstanced)]
        public bool IsInstanced
        {
            get
            {
                return AttributeAssignmentHelper.GetBooleanValue(Parent, AttributeConstants.Instanced);
            }
        }

        /// <summary>
        /// Render mode, stored as an int and exposed as the RenderMode enum. Transparency declares
        /// an invoke binding on this property's Transparent value, so the two are linked.
        /// </summary>
        [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDisplayName("NAME_OBJECT_RENDERMODE", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDescription("DESC_OBJECT_RENDERMODE", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [SortOrder(14)]
        [HelpID((int)HelpContext.StaticObjectRenderMode)]
        public RenderMode RenderMode
        {
            get
            {
                // Casts the stored int straight to the enum. A C# cast does not check that the
                // number is a named member, so an unnamed value passes through unchanged.
                return (RenderMode)AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, AttributeConstants.RenderMode);
            }
            set 
            {
                // Writes the enum's underlying int, keeping the stored form the same as what the
                // getter reads back.
                AttributeAssignmentHelper.SetElementAttributeValue<int>(Parent, AttributeConstants.RenderMode, (int)value);
            }
        }

        /// <summary>
        /// Transparency is shown as a percentage from 0 to 100 but stored as a fraction from 0 to
        /// 1. Its invoke binding names RenderMode with the Transparent value, and the change
        /// handler also refreshes it whenever RenderMode changes.
        /// </summary>
        [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDisplayName("NAME_OBJECT_TRANSPARENCY", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDescription("DESC_OBJECT_TRANSPARENCY", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [SortOrder(13)]
        [DependencyInvokeBinding("RenderMode", RenderMode.Transparent)]
        [RangeCheck(0.0, 100.0)]
        [SpinButtonIncrement(0, 10, 0, 100)]
        [StringFormat(FormatStringConstants.IntegerPercent)]
        [HelpID((int)HelpContext.StaticObjectTransparency)]
        public float Transparency
        {
            get
            {
                // Reads the stored fraction, for example 0.35.
                float transparency = AttributeAssignmentHelper.GetElementAttributeValue<float>(Parent, AttributeConstants.Transparency);
                // Scales the fraction to a percentage. A stored 0.35 is returned as about 35.
                // Float rounding can leave small trailing digits, and the StringFormat attribute
                // controls how the value is shown.
                return transparency*100;
            }
            set
            {
                // Converts the entered percentage back to a fraction by reassigning the value
                // parameter. An entry of 50 becomes 0.5, and 100 becomes 1. Leaving out the
                // division would store values a hundred times too large, which the getter would
                // then scale up again.
                value = value / 100;
                // Stores the fraction. The RangeCheck of 0 to 100 on the property applies to the
                // percentage the grid shows, not to this stored number.
                AttributeAssignmentHelper.SetElementAttributeValue<float>(Parent, AttributeConstants.Transparency, value);
            }
        }
        
        /// <summary>
        /// X coordinate, held as element 0 of the Position array attribute. The range check and the
        /// last two spin arguments both bound it to ±1e9.
        /// </summary>
        [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDisplayName("NAME_OBJECT_XPOSITION", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDescription("DESC_OBJECT_XPOSITION", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [SortOrder(12)]
        [SpinButtonIncrement(0, 50, -1000000000, 1000000000)]
        [RangeCheck(-1e9, 1e9)]
        [StringFormat(FormatStringConstants.Floating)]
        [HelpID((int)HelpContext.StaticObjectPositionX)]
        public float XPosition
        {
            get
            {
                // Reads only index 0. Y and Z use indexes 1 and 2 of the same array, so all three
                // properties share one stored attribute.
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, AttributeConstants.Position, 0);
            }
            set 
            {
                // Writes only index 0 through SetArrayAttributeElement. How the other elements of
                // the array are handled is up to the helper.
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, AttributeConstants.Position, 0, value);
            }
        }

        /// <summary>
        /// Y coordinate, element 1 of the shared Position array. It has the same range and spin
        /// settings as X.
        /// </summary>
        [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDisplayName("NAME_OBJECT_YPOSITION", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDescription("DESC_OBJECT_YPOSITION", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [SortOrder(11)]
        [SpinButtonIncrement(0, 50, -1000000000, 1000000000)]
        [RangeCheck(-1e9, 1e9)]
        [StringFormat(FormatStringConstants.Floating)]
        [HelpID((int)HelpContext.StaticObjectPositionY)]
        public float YPosition
        {
            get
            {
                // Index 1 must stay paired with the setter below. Otherwise a value read from one
                // axis would be written to another.
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, AttributeConstants.Position, 1);
            }
            set
            {
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, AttributeConstants.Position, 1, value);
            }
        }

        /// <summary>
        /// Z coordinate, element 2 of the shared Position array.
        /// </summary>
        [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDisplayName("NAME_OBJECT_ZPOSITION", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDescription("DESC_OBJECT_ZPOSITION", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [SortOrder(10)]
        [SpinButtonIncrement(0, 50, -1000000000, 1000000000)]
        [RangeCheck(-1e9, 1e9)]
        [StringFormat(FormatStringConstants.Floating)]
        [HelpID((int)HelpContext.StaticObjectPositionZ)]
        public float ZPosition
        {
            get
            {
                // Index 2 is the last element these properties use, so the Position array must
                // hold at least three elements for these accessors.
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, AttributeConstants.Position, 2);
            }
            set
            {
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, AttributeConstants.Position, 2, value);
            }
        }

        /// <summary>
        /// X rotation, element 0 of the Rotation array attribute. It is shown and stored without
        /// any conversion and is limited to -360 through 360.
        /// </summary>
        [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDisplayName("NAME_OBJECT_XROTATION", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDescription("DESC_OBJECT_XROTATION", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [SortOrder(9)]
        [RangeCheck(-360, 360)]
        [SpinButtonIncrement(0, 10, -360, 360)]
        [StringFormat(FormatStringConstants.SingleDigitFloating)]
        [HelpID((int)HelpContext.StaticObjectRotationX)]
        public float XRotation
        {
            get
            {
                // The stored number is returned as is, unlike the scale properties, which convert
                // to percent.
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, AttributeConstants.Rotation, 0);
            }
            set
            {
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, AttributeConstants.Rotation, 0, value);
            }
        }

        /// <summary>
        /// Y rotation, element 1 of the Rotation array. It has the same range and spin step of 10
        /// as X.
        /// </summary>
        [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDisplayName("NAME_OBJECT_YROTATION", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDescription("DESC_OBJECT_YROTATION", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [SortOrder(8)]
        [RangeCheck(-360, 360)]
        [SpinButtonIncrement(0, 10, -360, 360)]
        [StringFormat(FormatStringConstants.SingleDigitFloating)]
        [HelpID((int)HelpContext.StaticObjectRotationY)]
        public float YRotation
        {
            get
            {
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, AttributeConstants.Rotation, 1);
            }
            set
            {
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, AttributeConstants.Rotation, 1, value);
            }
        }

        /// <summary>
        /// Z rotation, element 2 of the Rotation array.
        /// </summary>
        [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDisplayName("NAME_OBJECT_ZROTATION", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDescription("DESC_OBJECT_ZROTATION", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [SortOrder(7)]
        [RangeCheck(-360, 360)]
        [SpinButtonIncrement(0, 10, -360, 360)]
        [StringFormat(FormatStringConstants.SingleDigitFloating)]
        [HelpID((int)HelpContext.StaticObjectRotationZ)]
        public float ZRotation
        {
            get
            {
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, AttributeConstants.Rotation, 2);
            }
            set
            {
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, AttributeConstants.Rotation, 2, value);
            }
        }

        /// <summary>
        /// X scale, element 0 of the Scale array attribute. It is stored as a factor and shown as a
        /// percentage. The range of -1000 to 1000 percent matches stored factors from -10 to 10.
        /// </summary>
        [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDisplayName("NAME_OBJECT_XSCALE", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDescription("DESC_OBJECT_XSCALE", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [SortOrder(6)]
        [RangeCheck(-1000, 1000)]
        [SpinButtonIncrement(0, 100, -1000, 1000)]
        [Unit("[%]")]
        [StringFormat(FormatStringConstants.SingleDigitFloating)]
        [HelpID((int)HelpContext.StaticObjectScaleX)]
        public float XScale
        {
            get
            {
                // A stored factor of 1.5 is returned as 150, and 1 is returned as 100.
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, AttributeConstants.Scale, 0) * 100;
            }
            set
            {
                // Divides before storing, so an entry of 150 becomes 1.5 and -200 becomes -2. An
                // entry of 0 stores a factor of 0.
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, AttributeConstants.Scale, 0, value / 100);
            }
        }
        
        /// <summary>
        /// Y scale, element 1 of the Scale array. It uses the same percent conversion and limits as
        /// X.
        /// </summary>
        [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDisplayName("NAME_OBJECT_YSCALE", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDescription("DESC_OBJECT_YSCALE", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [SortOrder(5)]
        [RangeCheck(-1000, 1000)]
        [SpinButtonIncrement(0, 100, -1000, 1000)]
        [Unit("[%]")]
        [StringFormat(FormatStringConstants.SingleDigitFloating)]
        [HelpID((int)HelpContext.StaticObjectScaleY)]
        public float YScale
        {
            get
            {
                // The multiplication by 100 here must match the division by 100 in the setter, so
                // that a value read and written back is unchanged apart from float rounding.
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, AttributeConstants.Scale, 1) * 100;
            }
            set
            {
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, AttributeConstants.Scale, 1, value / 100);
            }
        }

        /// <summary>
        /// Z scale, element 2 of the Scale array. It uses the same percent conversion and limits.
        /// </summary>
        [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDisplayName("NAME_OBJECT_ZSCALE", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDescription("DESC_OBJECT_ZSCALE", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [SortOrder(4)]
        [RangeCheck(-1000, 1000)]
        [SpinButtonIncrement(0, 100, -1000, 1000)]
        [Unit("[%]")]
        [StringFormat(FormatStringConstants.SingleDigitFloating)]
        [HelpID((int)HelpContext.StaticObjectScaleZ)]
        public float ZScale
        {
            get
            {
                return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, AttributeConstants.Scale, 2) * 100;
            }
            set
            {
                AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, AttributeConstants.Scale, 2, value / 100);
            }
        }

        /// <summary>
        /// Custom-colour switch, stored under the DyeEnabled attribute. Its DependencyBinding
        /// points at the key declared as master on IsGrouped, with false as the second argument. It
        /// is also the master for the key that Color binds to, which gives a chain of IsGrouped,
        /// then UseCustomColors, then Color.
        /// </summary>
        [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDisplayName("NAME_OBJECT_USECUSTOM", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDescription("DESC_OBJECT_USECUSTOM", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [DependencyBinding("B4AE6EF3-A8D0-418C-B5CC-50E4370A8791", false)]
        [DependencyMaster("8C5A5C39-2625-4D03-9FB2-C3F9445A1160")]
        [SortOrder(3)]
        [HelpID((int)HelpContext.StaticObjectUseCustomColors)]
        public bool UseCustomColors
        {
            get
            {
                // Reads the DyeEnabled flag, which stands behind this property's name in the
                // attribute set.
                return AttributeAssignmentHelper.GetBooleanValue(Parent, AttributeConstants.DyeEnabled);
            }
            set
            {
                AttributeAssignmentHelper.SetBooleanValue(Parent, AttributeConstants.DyeEnabled, value);
            }
        }

        /// <summary>
        /// Colour stored under DyeColor. It binds to the key declared as master on UseCustomColors,
        /// with true as the second argument. How a binding is acted on is decided by the grid code
        /// that reads these attributes.
        /// </summary>
        [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDisplayName("NAME_OBJECT_COLOR", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDescription("DESC_OBJECT_COLOR", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [DependencyBinding("8C5A5C39-2625-4D03-9FB2-C3F9445A1160", true)]
        [SortOrder(2)]
        [HelpID((int)HelpContext.StaticObjectColor)]
        public Color Color
        {
            get
            {
                // Colour conversion from and to the stored form is left entirely to GetColor and
                // SetColor.
                return AttributeAssignmentHelper.GetColor(Parent, AttributeConstants.DyeColor);
            }
            set
            {
                AttributeAssignmentHelper.SetColor(Parent, AttributeConstants.DyeColor, value);
            }
        }

        /// <summary>
        /// Keyword text. The base TypeConverter offers no conversion from a string, so typed text
        /// can't be parsed back through it. KeywordUITypeEditor supplies the editing UI instead.
        /// SortOrder 0 places it beside CreateAs, which has 1.
        /// </summary>
        [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDisplayName("NAME_OBJECT_KEYWORDS", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDescription("DESC_OBJECT_KEYWORDS", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [SortOrder(0)]
        [HelpID((int)HelpContext.StaticObjectKeywords)]
        [TypeConverter(typeof(TypeConverter))]
        [Editor(typeof(KeywordUITypeEditor), typeof(UITypeEditor))]
        public string Keywords
        {
            get
            {
                // Reads the keywords as one string. Any splitting into single keywords is not done
                // here.
                return AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, AttributeConstants.Keywords);
            }
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<string>(Parent, AttributeConstants.Keywords, value);
            }
        }

        /// <summary>
        /// Object type used when creating the object, stored as the int form of DefaultObjectType.
        /// Reads fall back to Static on failure, and writes ignore values that are not named
        /// members of the enum.
        /// </summary>
        [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDisplayName("NAME_OBJECT_CREATE_AS", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDescription("DESC_OBJECT_CREATE_AS", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [SortOrder(1)]
        [HelpID((int)HelpContext.StaticObjectCreateAs)]
        public DefaultObjectType CreateAs
        {
            get
            {
                // Static is the fallback returned whenever the read below throws.
                DefaultObjectType objType = DefaultObjectType.Static;
                // The int-to-enum cast itself cannot throw, so only an exception raised by the
                // helper reaches the catch. Every exception type is swallowed, and the getter then
                // returns Static.
                try
                {
                    objType = (DefaultObjectType)AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, AttributeConstants.CreateAs);
                }
                catch (Exception) { }
                return objType;
            }
            set
            {
                // Enum.IsDefined accepts only named members. A cast value such as
                // (DefaultObjectType)99 is dropped without storing anything and without any error.
                if (Enum.IsDefined(typeof(DefaultObjectType), value))
                {
                    AttributeAssignmentHelper.SetElementAttributeValue<int>(Parent, AttributeConstants.CreateAs, (int)value);
                }
            }
        }

        /// <summary>
        /// Shadow flag stored under CastsShadow. This property and the two after it have negative
        /// sort orders.
        /// </summary>
        [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDisplayName("NAME_OBJECT_CASTSSHADOW", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDescription("DESC_OBJECT_CASTSSHADOW", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [SortOrder(-2)]
        [HelpID((int)HelpContext.StaticObjectCastsShadows)]
        public bool CastsShadows
        {
            get
            {
                return AttributeAssignmentHelper.GetBooleanValue(Parent, AttributeConstants.CastsShadow);
            }
            set
            {
                AttributeAssignmentHelper.SetBooleanValue(Parent, AttributeConstants.CastsShadow, value);
            }
        }

        /// <summary>
        /// Auto-placement flag. The name's spelling matches the AttributeConstants key and the
        /// HelpContext member it uses.
        /// </summary>
        [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDisplayName("NAME_OBJECT_AUTOPLACEMENT", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDescription("DESC_OBJECT_AUTOPLACEMENT", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [SortOrder(-3)]
        [HelpID((int)HelpContext.StaticObjectAllowAutoPlacment)]
        public bool AllowAutoPlacment
        {
            get
            {
                return AttributeAssignmentHelper.GetBooleanValue(Parent, AttributeConstants.AllowAutoPlacment);
            }
            set
            {
                AttributeAssignmentHelper.SetBooleanValue(Parent, AttributeConstants.AllowAutoPlacment, value);
            }
        }

        /// <summary>
        /// Collision-ignore flag, stored under IgnoreCollision with the helper's boolean accessors.
        /// </summary>
        [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDisplayName("NAME_OBJECT_IGNORECOLLISION", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDescription("DESC_OBJECT_IGNORECOLLISION", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [SortOrder(-4)]
        [HelpID((int)HelpContext.StaticObjectIgnoreCollision)]
        public bool IgnoreCollision
        {
            get
            {
                return AttributeAssignmentHelper.GetBooleanValue(Parent, AttributeConstants.IgnoreCollision);
            }
            set
            {
                AttributeAssignmentHelper.SetBooleanValue(Parent, AttributeConstants.IgnoreCollision, value);
            }
        }

        /// <summary>
        /// Orientation value stored under ModNatOrientation. It is shown in degrees, as its Unit
        /// attribute says, and limited to -360 through 360. It has no spin increment or
        /// StringFormat attribute.
        /// </summary>
        [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDisplayName("NAME_OBJECT_NATORIENTATION", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [LocalizableDescription("DESC_OBJECT_NATORIENTATION", "torneTec.AttributeManagement.Properties.Resources", Constants.I18NAssembly)]
        [SortOrder(-5)]
        [RangeCheck(-360, 360)]
        [Unit("[°]")]
        [HelpID((int)HelpContext.StaticObjectNaturalOrientation)]
        public float NaturalOrientation
        {
            get
            {
                // Stored and shown without conversion, unlike Transparency and the scale
                // properties.
                return AttributeAssignmentHelper.GetElementAttributeValue<float>(Parent, AttributeConstants.ModNatOrientation);
            }
            set
            {
                AttributeAssignmentHelper.SetElementAttributeValue<float>(Parent, AttributeConstants.ModNatOrientation, value);
            }
        }
        #endregion

        /// <summary>
        /// Called, when a property of the attribute sets scene object changed.
        /// </summary>
        /// <param name="sender">Object that fired the event</param>
        /// <param name="eventArgs">Information about the event</param>
        protected override void AttributeSet_SceneObjectChangedFired(object sender, SceneObjectPropertyChangedEventArgs eventArgs)
        {
            // The base handler runs first, so whatever it does for the event is finished before
            // this class raises its own notifications.
            base.AttributeSet_SceneObjectChangedFired(sender, eventArgs);
            // Switching on a string requires every case label to be a compile-time constant, so
            // these AttributeConstants members must stay const. Attribute names without a case,
            // such as DyeColor or CreateAs, reach default and raise nothing here. A new property
            // that should refresh on scene changes needs a case of its own.
            switch (eventArgs.PropertyName)
            {
                case AttributeConstants.Name:
                    // nameof keeps the raised name matched to the property if the property is
                    // renamed. The attribute key and the property name differ for most cases.
                    this.FirePropertyChanged(nameof(Name));
                    break;
                case AttributeConstants.Visible:
                    this.FirePropertyChanged(nameof(IsVisible));
                    break;
                case AttributeConstants.Selectable:
                    this.FirePropertyChanged(nameof(IsSelectable));
                    break;
                case AttributeConstants.FixedToWorld:
                    this.FirePropertyChanged(nameof(IsFixedToWorld));
                    break;
                // A RenderMode change also refreshes Transparency, which is bound to RenderMode,
                // so the grid can update that property in the same pass.
                case AttributeConstants.RenderMode:
                    this.FirePropertyChanged(nameof(RenderMode));
                    this.FirePropertyChanged(nameof(Transparency));
                    break;
                case AttributeConstants.Transparency:
                    this.FirePropertyChanged(nameof(Transparency));
                    break;
                // Position is a single array attribute, so one change notice refreshes all three
                // coordinate properties. The notice does not say which element changed.
                case AttributeConstants.Position:
                    this.FirePropertyChanged(nameof(XPosition));
                    this.FirePropertyChanged(nameof(YPosition));
                    this.FirePropertyChanged(nameof(ZPosition)); 
                    break;
                // Rotation is handled the same way: one array attribute maps to three properties.
                case AttributeConstants.Rotation:
                    this.FirePropertyChanged(nameof(XRotation));
                    this.FirePropertyChanged(nameof(YRotation));
                    this.FirePropertyChanged(nameof(ZRotation)); 
                    break;
                // The scale properties are refreshed together. Their getters redo the percent
                // conversion when the grid reads them again.
                case AttributeConstants.Scale:
                    this.FirePropertyChanged(nameof(XScale));
                    this.FirePropertyChanged(nameof(YScale));
                    this.FirePropertyChanged(nameof(ZScale)); 
                    break;
                // Keywords is the last attribute mapped here. Any other name falls through to
                // default.
                case AttributeConstants.Keywords:
                    this.FirePropertyChanged(nameof(Keywords));
                    break;
                default:
                    break;
            }
        }
    }
}
