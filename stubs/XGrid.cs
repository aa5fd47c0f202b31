// Stand-in for the host's property grid control (torneTec.Visualization.PropertyGrid.XGrid) and
// its editors. The real work is Windows Forms' PropertyGrid; this class adds what the add-on
// relies on: the grid calls INotifyPropertyValueChanged's context around each edit, hands
// editors (and converters asked for sub properties) context.Instance as object[] of the selected
// objects and converters asked for standard values the single owner, shows
// ButtonCellConfigProvider properties as buttons, shows enum members by their
// LocalizableEnumDescription text, refuses values outside a property's RangeCheck, lists the items
// of an IPropertyGridBaseList as sub entries, keeps a category apart from a property of the same
// text, and redraws when a selected object raises PropertyChanged, ListChanged or ObjectChanged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace torneTec.Visualization.PropertyGrid
{
    /// <summary>The Guid that the host registers its XGrid under.</summary>
    [Guid("7F8C5E10-2A5D-4C1B-9D3E-6B2F0A4C8E11")]
    public interface IXGrid
    {
    }

    public class XGrid : System.Windows.Forms.PropertyGrid, IXGrid
    {
        private object[] selectedObjects = new object[0];

        /// <summary>
        /// Hides the Windows Forms property instead of overriding it, so code that holds this
        /// control as a plain Windows Forms PropertyGrid reads back GridObject wrappers, not the
        /// objects set here.
        /// </summary>
        public new object[] SelectedObjects
        {
            get { return selectedObjects; }
            set
            {
                foreach (var item in selectedObjects)
                    Watch(item, false);
                selectedObjects = value ?? new object[0];
                foreach (var item in selectedObjects)
                    Watch(item, true);
                base.SelectedObjects = selectedObjects.Select(o => (object)new GridObject(o, selectedObjects)).ToArray();
            }
        }

        /// <summary>The grid's descriptor of a selected object's property, as the grid edits it.</summary>
        public PropertyDescriptor GetPropertyDescriptor(object selected, string name)
        {
            return new GridObject(selected, selectedObjects).GetProperties()[name];
        }

        private void Watch(object item, bool on)
        {
            if (item is INotifyListChanged list)
            {
                if (on) list.ListChanged += OnObjectChanged; else list.ListChanged -= OnObjectChanged;
            }
            if (item is INotifyObjectChanged changed)
            {
                if (on) changed.ObjectChanged += OnObjectChanged; else changed.ObjectChanged -= OnObjectChanged;
            }
            if (item is INotifyPropertyChanged notify)
            {
                if (on) notify.PropertyChanged += OnObjectChanged; else notify.PropertyChanged -= OnObjectChanged;
            }
        }

        private void OnObjectChanged(object sender, EventArgs e)
        {
            if (IsHandleCreated)
                Refresh();
        }
    }

    /// <summary>A selected object as the grid sees it.</summary>
    internal class GridObject : CustomTypeDescriptor
    {
        private readonly object target;
        private readonly object[] selection;

        public GridObject(object target, object[] selection) : base(TypeDescriptor.GetProvider(target).GetTypeDescriptor(target))
        {
            this.target = target;
            this.selection = selection;
        }

        public override PropertyDescriptorCollection GetProperties() => GetProperties(null);

        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            return GridProperty.Wrap(TypeDescriptor.GetProperties(target, attributes), selection);
        }

        public override object GetPropertyOwner(PropertyDescriptor pd) => target;
    }

    internal class GridProperty : PropertyDescriptor
    {
        private readonly PropertyDescriptor inner;
        private readonly object[] owners;

        private GridProperty(PropertyDescriptor inner, object[] owners) : base(inner)
        {
            this.inner = inner;
            this.owners = owners;
        }

        /// <summary>
        /// The properties as the grid shows them. Mono's PropertyGrid takes a row whose label
        /// equals a category's text for that category, so such a category text gets trailing
        /// spaces until it differs from every property's label.
        /// </summary>
        public static PropertyDescriptorCollection Wrap(PropertyDescriptorCollection properties, object[] owners)
        {
            var wrapped = properties.Cast<PropertyDescriptor>().Select(p => new GridProperty(p, owners)).ToArray();
            var labels = new HashSet<string>(wrapped.Select(p => p.DisplayName));
            foreach (var property in wrapped)
            {
                property.category = property.inner.Category;
                while (labels.Contains(property.category))
                    property.category += " ";
            }
            return new PropertyDescriptorCollection(wrapped);
        }

        private string category;

        public override string Category => category;
        public override Type ComponentType => inner.ComponentType;
        public override bool IsReadOnly => inner.IsReadOnly && !typeof(ButtonCellConfigProvider).IsAssignableFrom(PropertyType);
        public override Type PropertyType => inner.PropertyType;
        public override bool CanResetValue(object component) => inner.CanResetValue(component);
        public override object GetValue(object component) => inner.GetValue(component);
        public override void ResetValue(object component) => inner.ResetValue(component);
        public override bool ShouldSerializeValue(object component) => inner.ShouldSerializeValue(component);

        public override void SetValue(object component, object value)
        {
            if (value is ButtonCellConfigProvider)
                return;
            if (Attributes[typeof(RangeCheckAttribute)] is RangeCheckAttribute range && value != null && value.GetType().IsPrimitive
                && !range.IsValid(value is float f ? double.Parse(f.ToString("R", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture) : Convert.ToDouble(value)))
                throw new ArgumentOutOfRangeException(Name, value, string.Format(CultureInfo.CurrentCulture, "{0} lies outside {1} .. {2}.", value, range.Minimum, range.Maximum));
            var context = (component as INotifyPropertyValueChanged)?.Context;
            var data = new PropertyValueChangedData(Name);
            context?.PropertyValueChanging(data);
            inner.SetValue(component, value);
            context?.PropertyValueChanged(data);
        }

        public override object GetEditor(Type editorBaseType)
        {
            object editor = Attributes[typeof(OwnerDrawCellAttribute)] is OwnerDrawCellAttribute cell
                ? Activator.CreateInstance(cell.CellType)
                : inner.GetEditor(editorBaseType);
            return editor is UITypeEditor typeEditor ? new SelectionEditor(typeEditor, owners) : editor;
        }

        public override TypeConverter Converter => new SelectionConverter(inner.Converter, this);

        internal object[] Owners => owners;

        /// <summary>The property's values across the selected objects.</summary>
        internal object[] Values() => owners.Select(o => { try { return inner.GetValue(o); } catch (Exception) { return null; } }).ToArray();
    }

    /// <summary>The context the grid hands its editors and converters: Instance is an object[].</summary>
    internal class SelectionContext : ITypeDescriptorContext
    {
        private readonly ITypeDescriptorContext inner;

        public SelectionContext(ITypeDescriptorContext inner, object instance)
        {
            this.inner = inner;
            Instance = instance;
        }

        public IContainer Container => inner?.Container;
        public object Instance { get; }
        public PropertyDescriptor PropertyDescriptor => inner?.PropertyDescriptor;
        public object GetService(Type serviceType) => inner?.GetService(serviceType);
        public void OnComponentChanged() => inner?.OnComponentChanged();
        public bool OnComponentChanging() => inner?.OnComponentChanging() ?? true;
    }

    internal class SelectionEditor : UITypeEditor
    {
        private readonly UITypeEditor inner;
        private readonly object[] owners;

        public SelectionEditor(UITypeEditor inner, object[] owners)
        {
            this.inner = inner;
            this.owners = owners;
        }

        private ITypeDescriptorContext Wrap(ITypeDescriptorContext context) => new SelectionContext(context, owners);

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) => inner.GetEditStyle(Wrap(context));
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) => inner.EditValue(Wrap(context), provider, value);
        public override bool GetPaintValueSupported(ITypeDescriptorContext context) => inner.GetPaintValueSupported(Wrap(context));
        public override void PaintValue(PaintValueEventArgs e) => inner.PaintValue(e);
        public override bool IsDropDownResizable => inner.IsDropDownResizable;
    }

    /// <summary>
    /// A property's converter: enum members read and write as their description text, standard
    /// values are asked for with the single owner as Instance, sub properties with the values of
    /// all selected objects, and an IPropertyGridBaseList value lists its items.
    /// </summary>
    internal class SelectionConverter : TypeConverter
    {
        private readonly TypeConverter inner;
        private readonly GridProperty property;

        public SelectionConverter(TypeConverter inner, GridProperty property)
        {
            this.inner = inner;
            this.property = property;
        }

        private ITypeDescriptorContext Single(ITypeDescriptorContext context) => new SelectionContext(context, property.Owners.FirstOrDefault());

        private static string EnumText(object value)
        {
            var field = value is Enum ? value.GetType().GetField(value.ToString()) : null;
            return (field?.GetCustomAttributes(typeof(DescriptionAttribute), false).FirstOrDefault() as DescriptionAttribute)?.Description;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => inner.CanConvertFrom(context, sourceType);
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) => inner.CanConvertTo(context, destinationType);

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object member = property.PropertyType.IsEnum && value is string text
                ? Enum.GetValues(property.PropertyType).Cast<object>().FirstOrDefault(m => EnumText(m) == text) : null;
            return member ?? inner.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            return (destinationType == typeof(string) ? EnumText(value) : null) ?? inner.ConvertTo(context, culture, value, destinationType);
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) => inner.GetStandardValuesSupported(Single(context));
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) => inner.GetStandardValuesExclusive(Single(context));
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) => inner.GetStandardValues(Single(context));
        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context) => inner.GetCreateInstanceSupported(context);
        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues) => inner.CreateInstance(context, propertyValues);
        public override bool IsValid(ITypeDescriptorContext context, object value) => inner.IsValid(context, value);
        public override bool GetPropertiesSupported(ITypeDescriptorContext context) => inner.GetPropertiesSupported(context);

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            object[] values = property.Values();
            var properties = value is IPropertyGridBaseList list
                ? new PropertyDescriptorCollection(Enumerable.Range(0, list.Count).Select(i => (PropertyDescriptor)new ListItemProperty(list.ListItemType, i)).ToArray())
                : inner.GetProperties(new SelectionContext(context, values), value, attributes);
            return properties == null ? null : GridProperty.Wrap(properties, values);
        }
    }

    /// <summary>Item i of an IPropertyGridBaseList, expanded with the properties of the list's ListItemType.</summary>
    internal class ListItemProperty : PropertyDescriptor
    {
        private readonly Type itemType;
        private readonly int index;

        public ListItemProperty(Type itemType, int index) : base("[" + index + "]", null)
        {
            this.itemType = itemType;
            this.index = index;
        }

        public override Type ComponentType => typeof(IPropertyGridBaseList);
        public override bool IsReadOnly => true;
        public override Type PropertyType => itemType;
        public override bool CanResetValue(object component) => false;
        public override object GetValue(object component) => (component as IPropertyGridBaseList)?.Item(index);
        public override void ResetValue(object component) { }
        public override void SetValue(object component, object value) { }
        public override bool ShouldSerializeValue(object component) => false;
        public override TypeConverter Converter => new ItemConverter(itemType);

        private class ItemConverter : ExpandableObjectConverter
        {
            private readonly Type itemType;

            public ItemConverter(Type itemType) { this.itemType = itemType; }

            public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) => TypeDescriptor.GetProperties(itemType, attributes);
        }
    }

    /// <summary>Edits a string over several lines.</summary>
    public class MultiLineStringUITypeEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) => UITypeEditorEditStyle.DropDown;

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            var service = provider?.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            if (service == null)
                return value;
            using (var box = new TextBox { Multiline = true, AcceptsReturn = true, Height = 120, Text = value as string ?? string.Empty })
            {
                service.DropDownControl(box);
                return box.Text;
            }
        }
    }

    /// <summary>Edits a keyword list, one keyword a line, stored separated by semicolons.</summary>
    public class KeywordUITypeEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) => UITypeEditorEditStyle.DropDown;

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            var service = provider?.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            if (service == null)
                return value;
            var keywords = (value as string ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            using (var box = new TextBox { Multiline = true, AcceptsReturn = true, Height = 120, Lines = keywords })
            {
                service.DropDownControl(box);
                return string.Join(";", box.Lines.Select(l => l.Trim()).Where(l => l.Length > 0));
            }
        }
    }
}

namespace torneTec.Visualization.PropertyGrid.Dialogs
{
    /// <summary>
    /// Edits a collection through the ConfigurationCollectionDescriptor that the property names:
    /// a list of its entries with add, delete, move up and move down as the descriptor allows,
    /// and a grid for the selected entry.
    /// </summary>
    public class CollectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) => UITypeEditorEditStyle.Modal;

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            var service = provider?.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            var descriptor = CreateDescriptor(context?.PropertyDescriptor, value);
            if (service == null || descriptor == null)
                return value;
            using (var form = new CollectionForm(descriptor, value))
                service.ShowDialog(form);
            (descriptor as IDisposable)?.Dispose();
            return value;
        }

        /// <summary>The collection descriptor that the property's ConfigurationCollectionDescriptor attribute names, made for the value.</summary>
        public static ConfigurationCollectionDescriptor CreateDescriptor(PropertyDescriptor property, object value)
        {
            var attribute = property?.Attributes[typeof(ConfigurationCollectionDescriptorAttribute)] as ConfigurationCollectionDescriptorAttribute;
            return attribute == null ? null : (ConfigurationCollectionDescriptor)Activator.CreateInstance(attribute.DescriptorType, value);
        }

        /// <summary>The entries that a collection descriptor lists.</summary>
        public static List<ConfigurationDescriptor> Entries(ConfigurationCollectionDescriptor descriptor)
        {
            return (descriptor as IEnumerable)?.OfType<ConfigurationDescriptor>().ToList() ?? new List<ConfigurationDescriptor>();
        }

        private class CollectionForm : Form
        {
            private readonly ConfigurationCollectionDescriptor descriptor;
            private readonly ListBox list = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Text" };
            private readonly XGrid grid = new XGrid { Dock = DockStyle.Fill };
            private readonly Button add = new Button { Text = "Add" }, delete = new Button { Text = "Delete" }, up = new Button { Text = "Up" }, down = new Button { Text = "Down" };

            public CollectionForm(ConfigurationCollectionDescriptor descriptor, object value)
            {
                this.descriptor = descriptor;
                Text = "Collection";
                Width = 600;
                Height = 400;
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36 };
                buttons.Controls.AddRange(new Control[] { add, delete, up, down });
                var split = new SplitContainer { Dock = DockStyle.Fill };
                split.Panel1.Controls.Add(list);
                split.Panel2.Controls.Add(grid);
                Controls.Add(split);
                Controls.Add(buttons);
                add.Click += (s, e) => { descriptor.Add(new ConfigurationCollectionAddElementInfo(string.Empty)); Fill(int.MaxValue); };
                delete.Click += (s, e) => Act(d => { descriptor.Delete(d); return list.SelectedIndex; });
                up.Click += (s, e) => Act(d => { descriptor.MoveUp(d); return list.SelectedIndex - 1; });
                down.Click += (s, e) => Act(d => { descriptor.MoveDown(d); return list.SelectedIndex + 1; });
                list.SelectedIndexChanged += (s, e) => UpdateButtons();
                Fill(0);
            }

            private ConfigurationDescriptor Selected => list.SelectedItem as ConfigurationDescriptor;

            private void Act(Func<ConfigurationDescriptor, int> action)
            {
                if (Selected != null)
                    Fill(action(Selected));
            }

            private void Fill(int index)
            {
                var entries = Entries(descriptor);
                list.Items.Clear();
                list.Items.AddRange(entries.ToArray());
                if (entries.Count > 0)
                    list.SelectedIndex = Math.Max(0, Math.Min(index, entries.Count - 1));
                UpdateButtons();
            }

            private void UpdateButtons()
            {
                var selected = Selected;
                grid.SelectedObjects = selected == null ? null : new[] { selected.Instance };
                add.Enabled = descriptor.IsAddSupported();
                delete.Enabled = selected != null && descriptor.IsDeletingSupported(selected);
                up.Enabled = selected != null && descriptor.IsMoveUpSupported(selected);
                down.Enabled = selected != null && descriptor.IsMoveDownSupported(selected);
            }
        }
    }
}
