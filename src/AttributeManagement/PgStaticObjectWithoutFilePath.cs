using System.ComponentModel;
using System.Drawing;
using torneTec.Visualization;
using torneTec.Visualization.PropertyGrid;
using MDLCommonInterfaces;
using torneTec.AttributeManagement.Properties;

namespace torneTec.AttributeManagement
{
  /// <summary>
  /// Represents an unspecified static object that is added to the scene tree without specifying a file path.
  /// </summary>
  public class PgStaticObjectWithoutFilePath : PgAttributeSet
  {
    private PgVisibilityFilter visibilityFilter;

    /// <summary>
    /// Initializes a new instance of the <see cref="PgStaticObjectWithoutFilePath"/> class.
    /// </summary>
    /// <param name="parent">The parent set of this attribute set object.</param>
    public PgStaticObjectWithoutFilePath(AttributeSet parent)
        : base(parent)
    {
      // The filter is created once per instance and receives both the parent set and this object.
      // The VisibilityFilter getter always returns this same object.
      visibilityFilter = new PgVisibilityFilter(parent, this);
    }

    #region Properties

    #region General

    /// <summary>
    /// Gets or sets the name of the element.
    /// </summary>
    /// <value>
    /// The name of the element.
    /// </value>
    [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     LocalizableDisplayName("NAME_ATTRIBUTESET_NAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     LocalizableDescription("DESC_ATTRIBUTESET_SETNAME", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     SortOrder(50),
     HelpID(260046866)]
    public string Name
    {
      get
      {
        // The name is stored as an element attribute of the parent, not on this wrapper, so every
        // grid instance over the same parent shows the same value.
        return AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, "name");
      }
      set
      {
        AttributeAssignmentHelper.SetElementAttributeValue<string>(Parent, "name", value);
      }
    }
    /// <summary>
    /// Gets or sets a value indicating whether this instance is visible.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is visible; otherwise, <c>false</c>.
    /// </value>
    [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     LocalizableDisplayName("NAME_OBJECT_VISIBLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     LocalizableDescription("DESC_OBJECT_VISIBLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     SortOrder(20),
     HelpID(260046868)]
    public bool IsVisible
    {
      get
      {
        return AttributeAssignmentHelper.GetBooleanValue(Parent, "visible");
      }
      set
      {
        AttributeAssignmentHelper.SetBooleanValue(Parent, "visible", value);
      }
    }
    /// <summary>
    /// Gets or sets a value indicating whether this instance is selectable.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is selectable; otherwise, <c>false</c>.
    /// </value>
    [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     LocalizableDisplayName("NAME_OBJECT_SELECTABLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     LocalizableDescription("DESC_OBJECT_SELECTABLE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     SortOrder(19),
     HelpID(260046869)]
    public bool IsSelectable
    {
      get
      {
        return AttributeAssignmentHelper.GetBooleanValue(Parent, "selectable");
      }
      set
      {
        AttributeAssignmentHelper.SetBooleanValue(Parent, "selectable", value);
      }
    }
    /// <summary>
    /// Gets or sets a value indicating whether this instance is fixed to world.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is fixed to world; otherwise, <c>false</c>.
    /// </value>
    [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     LocalizableDisplayName("NAME_OBJECT_FIXEDTO_WORLD", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     LocalizableDescription("DESC_OBJECT_FIXEDTO_WORLD", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     SortOrder(18),
     HelpID(260046870)]
    public bool IsFixedToWorld
    {
      get
      {
        return AttributeAssignmentHelper.GetBooleanValue(Parent, "fixed_to_world");
      }
      set
      {
        AttributeAssignmentHelper.SetBooleanValue(Parent, "fixed_to_world", value);
      }
    }
    /// <summary>
    /// Gets a value indicating whether this instance is grouped.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is grouped; otherwise, <c>false</c>.
    /// </value>
    [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     LocalizableDisplayName("NAME_OBJECT_GROUPED", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     LocalizableDescription("DESC_OBJECT_GROUPED", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     SortOrder(17),
     HelpID(260046871),
     DependencyMaster("B4AE6EF3-A8D0-418C-B5CC-50E4370A8791")]
    public bool IsGrouped
    {
      get
      {
        // This is read-only here. Its DependencyMaster key is the one UseCustomColors binds to
        // with false.
        return AttributeAssignmentHelper.GetBooleanValue(Parent, "is_grouped");
      }
    }
    /// <summary>
    /// Gets a value indicating whether this instance is instanced.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is instanced; otherwise, <c>false</c>.
    /// </value>
    [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
      LocalizableDisplayName("NAME_OBJECT_INSTANCED", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
      LocalizableDescription("DESC_OBJECT_INSTANCED", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
    SortOrder(16),
      HelpID(260047246), DependencyMaster("865AA253-CE44-462D-AEE6-40043101EDA5")]
    public bool IsInstanced
    {
      get
      {
        // This is read-only here. Its DependencyMaster key is the one RenderMode and
        // UseCustomColors bind to with false.
        return AttributeAssignmentHelper.GetBooleanValue(Parent, "is_instanced");
      }
    }
    /// <summary>
    /// Gets or sets the render mode.
    /// </summary>
    /// <value>
    /// The render mode.
    /// </value>
    [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
      LocalizableDisplayName("NAME_OBJECT_RENDERMODE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
      LocalizableDescription("DESC_OBJECT_RENDERMODE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
      SortOrder(15),
      HelpID(260046872),
      DependencyBinding("865AA253-CE44-462D-AEE6-40043101EDA5", false)]
    public RenderMode RenderMode
    {
      get
      {
        // The render mode is stored as an int and cast to the enum without range checking, so an
        // unknown stored number comes back as an undefined enum value.
        return (RenderMode)AttributeAssignmentHelper.GetElementAttributeValue<int>(Parent, "render_mode");
      }
      set
      {
        // The enum is written as its underlying int, so reordering or renumbering RenderMode
        // changes what existing scenes mean.
        AttributeAssignmentHelper.SetElementAttributeValue<int>(Parent, "render_mode", (int)value);
      }
    }
    /// <summary>
    /// Gets or sets the transparency of the object.
    /// </summary>
    /// <value>
    /// The transparency.
    /// </value>
    [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
      LocalizableDisplayName("NAME_OBJECT_TRANSPARENCY", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
      LocalizableDescription("DESC_OBJECT_TRANSPARENCY", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
      SortOrder(14),
      HelpID(260046873),
      DependencyInvokeBinding("IsTransparentRenderMode", true),
      RangeCheck(0d, 100d, true, true),
      SpinButtonIncrement(0, 10, 0, 100),
      StringFormat("{0:0}")]
    public float Transparency
    {
      get
      {
        // The stored transparency is a fraction, and the grid works in percent within RangeCheck 0
        // to 100. A stored value of 0.25 is shown as 25.
        float transparency = AttributeAssignmentHelper.GetElementAttributeValue<float>(Parent, "transparency");
        return (transparency * 100.0f);
      }
      set
      {
        // This converts percent back to a fraction before storing, so 40 is stored as 0.4. Getter
        // and setter must stay inverse to each other, or every edit would drift the value.
        value /= 100.0f;
        AttributeAssignmentHelper.SetElementAttributeValue<float>(Parent, "transparency", value);
      }
    }
    /// <summary>
    /// Gets the VisibilityFilter of the object.
    /// </summary>
    /// <value>
    /// The VisibilityFilter.
    /// </value>
    [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
    LocalizableDisplayName("NAME_VISIBILITYFILTER", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
    LocalizableDescription("DESC_VISIBILITYFILTER", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
    TypeConverter(typeof(VisibilityFilterConverter)),
      SortOrder(1),
      HelpID(260047338)]
    public PgVisibilityFilter VisibilityFilter
    {
      get
      {
        return visibilityFilter;
      }
    }
    #endregion

    #region Pose

    #region Position
    /// <summary>
    /// Gets or sets the X position.
    /// </summary>
    /// <value>
    /// The X position.
    /// </value>
    [LocalizableCategory("CATEGORY_STATIC_POS", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     LocalizableDisplayName("NAME_OBJECT_XPOSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     LocalizableDescription("DESC_OBJECT_XPOSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     SortOrder(13),
     HelpID(260046874),
     SpinButtonIncrement(0, 1, -1000000000, 1000000000),
     RangeCheck(-1E9, 1E9, true, true),
     StringFormat("{0:0.###}")]
    public float XPosition
    {
      get
      {
        // Position is stored as a three-element array in X, Y, Z order, and this reads index 0.
        return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "position", 0);
      }
      set
      {
        // Only index 0 is written, and the other two components are left as stored.
        AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "position", 0, value);
      }
    }

    /// <summary>
    /// Gets or sets the Y position.
    /// </summary>
    /// <value>
    /// The Y position.
    /// </value>
    [LocalizableCategory("CATEGORY_STATIC_POS", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     LocalizableDisplayName("NAME_OBJECT_YPOSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     LocalizableDescription("DESC_OBJECT_YPOSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     SortOrder(12),
     HelpID(260046875),
     SpinButtonIncrement(0, 1, -1000000000, 1000000000),
     RangeCheck(-1E9, 1E9, true, true),
     StringFormat("{0:0.###}")]
    public float YPosition
    {
      get
      {
        return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "position", 1);
      }
      set
      {
        AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "position", 1, value);
      }
    }

    /// <summary>
    /// Gets or sets the Z position.
    /// </summary>
    /// <value>
    /// The Z position.
    /// </value>
    [LocalizableCategory("CATEGORY_STATIC_POS", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     LocalizableDisplayName("NAME_OBJECT_ZPOSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     LocalizableDescription("DESC_OBJECT_ZPOSITION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     SortOrder(11),
     HelpID(260046876),
     SpinButtonIncrement(0, 1, -1000000000, 1000000000),
     RangeCheck(-1E9, 1E9, true, true),
     StringFormat("{0:0.###}")]
    public float ZPosition
    {
      get
      {
        return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "position", 2);
      }
      set
      {
        AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "position", 2, value);
      }
    }
    #endregion    // Position

    #region Rotation

    /// <summary>
    /// Gets or sets the X rotation.
    /// </summary>
    /// <value>
    /// The X rotation.
    /// </value>
    [LocalizableCategory("CATEGORY_STATIC_ORI", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     LocalizableDisplayName("NAME_OBJECT_XROTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     LocalizableDescription("DESC_OBJECT_XROTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     SortOrder(10),
     HelpID(260046877),
     RangeCheck(-360, 360),
     SpinButtonIncrement(0, 10, -360, 360),
     StringFormat("{0:0.#}")]
    public float XRotation
    {
      get
      {
        // Rotation is stored as a three-element array in X, Y, Z order. The grid limits values to
        // -360 to 360 without normalising them.
        return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "rotation", 0);
      }
      set
      {
        AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "rotation", 0, value);
      }
    }

    /// <summary>
    /// Gets or sets the Y rotation.
    /// </summary>
    /// <value>
    /// The Y rotation.
    /// </value>
    [LocalizableCategory("CATEGORY_STATIC_ORI", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
    LocalizableDisplayName("NAME_OBJECT_YROTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
    LocalizableDescription("DESC_OBJECT_YROTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
    SortOrder(9),
    HelpID(260046878),
    RangeCheck(-360, 360),
    SpinButtonIncrement(0, 10, -360, 360),
    StringFormat("{0:0.#}")]
    public float YRotation
    {
      get
      {
        return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "rotation", 1);
      }
      set
      {
        AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "rotation", 1, value);
      }
    }
    /// <summary>
    /// Gets or sets the Z rotation.
    /// </summary>
    /// <value>
    /// The Z rotation.
    /// </value>
    [LocalizableCategory("CATEGORY_STATIC_ORI", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     LocalizableDisplayName("NAME_OBJECT_ZROTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     LocalizableDescription("DESC_OBJECT_ZROTATION", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     SortOrder(8),
    HelpID(260046879),
     RangeCheck(-360, 360),
     SpinButtonIncrement(0, 10, -360, 360),
     StringFormat("{0:0.#}")]
    public float ZRotation
    {
      get
      {
        return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "rotation", 2);
      }
      set
      {
        AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "rotation", 2, value);
      }
    }

    #endregion    // Rotation

    #region Scale

    /// <summary>
    /// Gets or sets a value indicating whether scaling is uniform. This must be set before setting the scaling values.
    /// </summary>
    /// <value>
    ///   <c>true</c> if uniform scale; otherwise, <c>false</c>.
    /// </value>
    [LocalizableCategory("CATEGORY_SCALE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
    LocalizableDisplayName("NAME_SCALE_UNIFORM", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
    LocalizableDescription("DESC_SCALE_UNIFORM", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     SortOrder(19),
     HelpID(260047310)]
    public bool UniformScale
    {
      get
      {
        // The attribute name here is camel case, unlike the underscore names used elsewhere, and
        // must match the stored name exactly.
        return AttributeAssignmentHelper.GetBooleanValue(Parent, "uniformScale");
      }
      set
      {
        AttributeAssignmentHelper.SetBooleanValue(Parent, "uniformScale", value);
      }
    }

    /// <summary>
    /// Gets or sets the X scale.
    /// </summary>
    /// <value>
    /// The X scale.
    /// </value>
    [LocalizableCategory("CATEGORY_SCALE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     LocalizableDisplayName("NAME_OBJECT_XSCALE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     LocalizableDescription("DESC_OBJECT_XSCALE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     SortOrder(7),
     HelpID(260046880),
     RangeCheck(0.01, 15000),
     SpinButtonIncrement(0, 100, 0.01, 15000),
     Unit("[%]"),
     StringFormat("{0:0.#}")]
    public float XScale
    {
      get
      {
        // The stored scale is a factor, and the grid shows it in percent, matching Unit("[%]"). A
        // stored value of 1.5 is shown as 150.
        return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "scale", 0) * 100.0f;
      }
      set
      {
        // UniformScale is read at the moment of assignment. If it is changed after the scale
        // values are set, the values already written are not adjusted.
        if (UniformScale)
        {
          // need to get the scale of all coordinates and scale them with the same factor
          // this is necessary since otherwise the assigning of one property will use its old values
          // for the other scaling properties
          var storedScale = AttributeAssignmentHelper.GetArrayAttributeValue<float>(Parent, "scale");
          // In uniform mode the ratio of new to stored X scale is applied to Y and Z as well, so
          // the axis proportions are kept. Example: stored scale {2, 1, 4} and entering 300 %
          // gives X = 3, factor = 3 / 2 = 1.5, and the result {3, 1.5, 6}.
          float factor = (value / 100.0f) / storedScale[0];
          // All three components are written in one array assignment, so the scene never holds a
          // scale where only X has changed.
          AttributeAssignmentHelper.SetArrayAttributeValue<float>(Parent, "scale", new float[] { value / 100.0f, storedScale[1] * factor, storedScale[2] * factor });
          // Y and Z are changed here without going through their own setters, so the grid is told
          // to reread them explicitly.
          FirePropertyChanged("YScale");
          FirePropertyChanged("ZScale");
        }
        else
        {
          // In free mode only the X component is written, and Y and Z keep their stored values.
          // The grid value is in percent while the stored value is a plain factor, so 250 % is
          // stored as 2.5.
          AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "scale", 0, value / 100.0f);
        }
      }
    }

    /// <summary>
    /// Gets or sets the Y scale.
    /// </summary>
    /// <value>
    /// The Y scale.
    /// </value>
    [LocalizableCategory("CATEGORY_SCALE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     LocalizableDisplayName("NAME_OBJECT_YSCALE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     LocalizableDescription("DESC_OBJECT_YSCALE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     SortOrder(6),
     HelpID(260046881),
     RangeCheck(0.01, 15000),
     SpinButtonIncrement(0, 100, 0.01, 15000),
     Unit("[%]"),
     StringFormat("{0:0.#}")]
    public float YScale
    {
      get
      {
        // Stored factor times 100 gives the percent shown in the grid.
        return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "scale", 1) * 100.0f;
      }
      set
      {
        if (UniformScale)
        {
          var storedScale = AttributeAssignmentHelper.GetArrayAttributeValue<float>(Parent, "scale");
          // This uses the same proportional rule as XScale, with Y as the reference axis. Example:
          // stored {2, 1, 4} and entering 200 % gives factor = 2 / 1 = 2 and the result {4, 2, 8}.
          float factor = (value / 100.0f) / storedScale[1];
          AttributeAssignmentHelper.SetArrayAttributeValue<float>(Parent, "scale", new float[] { storedScale[0] * factor, value / 100.0f, storedScale[2] * factor });
          // X and Z are rewritten as a side effect, so their rows must be refreshed.
          FirePropertyChanged("XScale");
          FirePropertyChanged("ZScale");
        }
        else
        {
          // In free mode only Y is written. Percent is converted to a factor, so 50 % is stored as
          // 0.5.
          AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "scale", 1, value / 100.0f);
        }
      }
    }

    /// <summary>
    /// Gets or sets the Z scale.
    /// </summary>
    /// <value>
    /// The Z scale.
    /// </value>
    [LocalizableCategory("CATEGORY_SCALE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     LocalizableDisplayName("NAME_OBJECT_ZSCALE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     LocalizableDescription("DESC_OBJECT_ZSCALE", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     SortOrder(5),
    HelpID(260046882),
     RangeCheck(0.01, 15000),
     SpinButtonIncrement(0, 100, 0.01, 15000),
     Unit("[%]"),
     StringFormat("{0:0.#}")]
    public float ZScale
    {
      get
      {
        // Stored factor times 100 gives the percent shown in the grid.
        return AttributeAssignmentHelper.GetArrayAttributeElement<float>(Parent, "scale", 2) * 100.0f;
      }
      set
      {
        if (UniformScale)
        {
          var storedScale = AttributeAssignmentHelper.GetArrayAttributeValue<float>(Parent, "scale");
          // This uses the same proportional rule, with Z as the reference axis. Example: stored
          // {2, 1, 4} and entering 200 % gives factor = 2 / 4 = 0.5 and the result {1, 0.5, 2}.
          float factor = (value / 100.0f) / storedScale[2];
          AttributeAssignmentHelper.SetArrayAttributeValue<float>(Parent, "scale", new float[] { storedScale[0] * factor, storedScale[1] * factor, value / 100.0f });
          // X and Y are rewritten as a side effect, so their rows must be refreshed.
          FirePropertyChanged("XScale");
          FirePropertyChanged("YScale");
        }
        else
        {
          // In free mode only Z is written. 100 % is stored as 1.
          AttributeAssignmentHelper.SetArrayAttributeElement<float>(Parent, "scale", 2, value / 100.0f);
        }
      }
    }

    #endregion    // Scale

    #endregion    // Pose

    #region Appearance

    /// <summary>
    /// Gets or sets a value indicating whether this instance should use custom colors.
    /// </summary>
    /// <value>
    ///   <c>true</c> if custom colors should be used; otherwise, <c>false</c>.
    /// </value>
    [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
      LocalizableDisplayName("NAME_OBJECT_USECUSTOM", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
      LocalizableDescription("DESC_OBJECT_USECUSTOM", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
      DependencyBinding("B4AE6EF3-A8D0-418C-B5CC-50E4370A8791", false),
      DependencyBinding("865AA253-CE44-462D-AEE6-40043101EDA5", false),
      DependencyMaster("8C5A5C39-2625-4D03-9FB2-C3F9445A1160"),
      SortOrder(4),
      HelpID(260046997)]
    public bool UseCustomColors
    {
      get
      {
        // The grid name UseCustomColors maps to the scene attribute "dye_enabled". Its
        // DependencyMaster key is the one bound to Color.
        return AttributeAssignmentHelper.GetBooleanValue(Parent, "dye_enabled");
      }
      set
      {
        AttributeAssignmentHelper.SetBooleanValue(Parent, "dye_enabled", value);
      }
    }

    /// <summary>
    /// Gets or sets the color of the object.
    /// </summary>
    /// <value>
    /// The color of the object.
    /// </value>
    [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     LocalizableDisplayName("NAME_OBJECT_COLOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     LocalizableDescription("DESC_OBJECT_COLOR", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     DependencyBinding("8C5A5C39-2625-4D03-9FB2-C3F9445A1160", true),
     SortOrder(3),
     HelpID(260046998)]
    public Color Color
    {
      get
      {
        // Color is bound to UseCustomColors through the shared dependency key with true, so it is
        // tied to that flag's state.
        return AttributeAssignmentHelper.GetColor(Parent, "dye_color");
      }
      set
      {
        AttributeAssignmentHelper.SetColor(Parent, "dye_color", value);
      }
    }
    /// <summary>
    /// Gets the keywords of the object.
    /// </summary>
    /// <value>
    /// The keywords of the object.
    /// </value>
    [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     LocalizableDisplayName("NAME_OBJECT_KEYWORDS", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
         LocalizableDescription("DESC_OBJECT_KEYWORDS", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     SortOrder(2),
     HelpID(260046883)]
    public string Keywords
    {
      get
      {
        return AttributeAssignmentHelper.GetElementAttributeValue<string>(Parent, "keywords");
      }
    }
    /// <summary>
    /// Gets or sets a value indicating whether this instance casts shadows.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance casts shadows; otherwise, <c>false</c>.
    /// </value>
    [LocalizableCategory("CATEGORY_STATICOBJECT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     LocalizableDisplayName("NAME_OBJECT_CASTSSHADOW", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
      LocalizableDescription("DESC_OBJECT_CASTSSHADOW", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager"),
     SortOrder(1),
     HelpID(260047001)]
    public bool CastsShadows
    {
      get
      {
        return AttributeAssignmentHelper.GetBooleanValue(Parent, "casts_shadow");
      }
      set
      {
        AttributeAssignmentHelper.SetBooleanValue(Parent, "casts_shadow", value);
      }
    }

    /// <summary>
    /// Gets a value indicating whether the element has a transparent rendermode.
    /// </summary>
    /// <value>
    ///   <c>true</c> if the element has a transparent rendermode; otherwise, <c>false</c>.
    /// </value>
    [Browsable(false)]
    public bool IsTransparentRenderMode
    {
      get
      {
        // Both transparent render modes count, so Transparency stays editable whether or not the
        // object casts shadows. This property is hidden from the grid and exists only for the
        // DependencyInvokeBinding on Transparency.
        return (RenderMode == RenderMode.Transparent || RenderMode == RenderMode.TransparentCastingShadow);
      }
    }
    #endregion    // Appearance
    #endregion

    /// <summary>
    /// Handles the SceneObjectChangedFired event of the AttributeSet parent object.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="eventArgs">The <see cref="SceneObjectPropertyChangedEventArgs"/> instance containing the event data.</param>
    protected override void AttributeSet_SceneObjectChangedFired(object sender, SceneObjectPropertyChangedEventArgs eventArgs)
    {
      // The base handler runs first so that its own processing is done before the
      // property-specific refreshes below.
      base.AttributeSet_SceneObjectChangedFired(sender, eventArgs);

      // Scene attribute names are mapped to grid property names here. An attribute without a case
      // does not refresh its row, so a new editable attribute needs its own case.
      switch (eventArgs.PropertyName)
      {
        case "name":
          FirePropertyChanged("Name");
          break;
        case "visible":
          FirePropertyChanged("IsVisible");
          break;
        case "selectable":
          FirePropertyChanged("IsSelectable");
          break;
        case "fixed_to_world":
          FirePropertyChanged("IsFixedToWorld");
          break;
        case "render_mode":
          FirePropertyChanged("RenderMode");
          // Transparency is enabled through IsTransparentRenderMode, which depends on the render
          // mode. A render mode change must therefore also refresh the Transparency row, so its
          // enabled state is reevaluated.
          FirePropertyChanged("Transparency");
          break;
        case "transparency":
          FirePropertyChanged("Transparency");
          break;
        // Position is a single array attribute, so any change to it refreshes all three axis rows.
        case "position":
          FirePropertyChanged("XPosition");
          FirePropertyChanged("YPosition");
          FirePropertyChanged("ZPosition");
          break;
        // Rotation is stored as one array, so all three rows are refreshed together.
        case "rotation":
          FirePropertyChanged("XRotation");
          FirePropertyChanged("YRotation");
          FirePropertyChanged("ZRotation");
          break;
        // Scale is stored as one array, so all three rows are refreshed together. They show
        // percent derived from the stored factors.
        case "scale":
          FirePropertyChanged("XScale");
          FirePropertyChanged("YScale");
          FirePropertyChanged("ZScale");
          break;
        // Keywords is read-only in the grid, so this event is the only way its row is updated.
        case "keywords":
          FirePropertyChanged("Keywords");
          break;
        default:
          break;
      }
    }
  }
}
