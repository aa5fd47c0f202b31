// Stand-in for the host's property grid library (torneTec.Visualization.PropertyGrid): the base
// classes and interfaces that the add-on's grid wrappers derive from or implement. Written from
// the add-on's calls; the grid itself (XGrid.cs) hands the real work to Windows Forms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

namespace torneTec.Visualization.PropertyGrid
{
    /// <summary>Shows one object as an entry of a collection edited in the grid.</summary>
    public class ConfigurationDescriptor
    {
        public ConfigurationDescriptor(object instance) { Instance = instance; }

        public object Instance { get; }

        /// <summary>The text of the entry in the collection editor.</summary>
        public virtual string Text => Instance?.ToString() ?? string.Empty;

        public virtual bool GetPaintValueSupported(ITypeDescriptorContext context) => false;

        public virtual void PaintValue(PaintValueEventArgs e) { }

        public override string ToString() => Text;
    }

    /// <summary>What the user asked for when adding an entry to a collection.</summary>
    public class ConfigurationCollectionAddElementInfo
    {
        public ConfigurationCollectionAddElementInfo(string text) { Text = text; }

        public string Text { get; }
    }

    /// <summary>Says which edits the grid's collection editor offers for a collection, and carries them out.</summary>
    public class ConfigurationCollectionDescriptor
    {
        public ConfigurationCollectionDescriptor(object instance) { Instance = instance; }

        public object Instance { get; }

        public virtual bool IsAddSupported() => false;

        public virtual void Add(ConfigurationCollectionAddElementInfo info) { }

        public virtual bool IsDeletingSupported(ConfigurationDescriptor descriptor) => false;

        /// <summary>Called after an entry has been removed; disposes the entry's descriptor.</summary>
        public virtual void Delete(ConfigurationDescriptor descriptor)
        {
            (descriptor as IDisposable)?.Dispose();
        }

        public virtual bool IsMoveUpSupported(ConfigurationDescriptor descriptor) => false;

        public virtual void MoveUp(ConfigurationDescriptor descriptor) { }

        public virtual bool IsMoveDownSupported(ConfigurationDescriptor descriptor) => false;

        public virtual void MoveDown(ConfigurationDescriptor descriptor) { }
    }

    public class PropertyValueChangedData
    {
        public PropertyValueChangedData(string propertyName) { PropertyName = propertyName; }

        public string PropertyName { get; }
    }

    /// <summary>Called by the grid around each edit of an object's property.</summary>
    public interface INotifyPropertyValueChangedContext
    {
        void PropertyValueChanged(PropertyValueChangedData data);
        void PropertyValueChanging(PropertyValueChangedData data);
    }

    public interface INotifyPropertyValueChanged
    {
        INotifyPropertyValueChangedContext Context { get; }
    }

    /// <summary>The grid rebuilds an object's list entries when it raises ListChanged.</summary>
    public interface INotifyListChanged
    {
        event EventHandler ListChanged;
    }

    public delegate void ObjectChangedEventHandler(object sender, EventArgs e);

    /// <summary>The grid rebuilds an object's properties when it raises ObjectChanged.</summary>
    public interface INotifyObjectChanged
    {
        event ObjectChangedEventHandler ObjectChanged;
    }

    public interface IImportExportProvider
    {
        string DefaultFileName { get; }
        string Description { get; }
        string FileFormat { get; }
        void Export(string path);
        void Import(string path);
    }

    /// <summary>A list whose items the grid shows as the sub entries of a property.</summary>
    public interface IPropertyGridBaseList
    {
        int Count { get; }
        object Item(int index);
        Type ListItemType { get; }
    }

    public enum ButtonAlignmentConstants { Left, Right }

    public enum ButtonContentStyles { TextOnly, Image }

    public delegate void ButtonPressedEventHandler(bool triStateSwitched);

    /// <summary>Configures the button that a ButtonCell shows and reports its presses.</summary>
    public class ButtonCellConfigProvider : IDisposable
    {
        public ButtonAlignmentConstants ButtonAlignment { get; set; }
        public ButtonContentStyles ButtonStyle { get; set; }
        public string ButtonText { get; set; } = string.Empty;
        public Image Image { get; set; }

        public event ButtonPressedEventHandler ButtonPressed;

        /// <summary>Presses the button.</summary>
        public void PerformPress(bool triStateSwitched = false) { ButtonPressed?.Invoke(triStateSwitched); }

        public override string ToString() => ButtonText;

        public virtual void Dispose() { ButtonPressed = null; }
    }

    /// <summary>The grid cell that shows a ButtonCellConfigProvider as a button (see XGrid).</summary>
    public class ButtonCell : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) => UITypeEditorEditStyle.Modal;

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            (value as ButtonCellConfigProvider)?.PerformPress();
            return value;
        }
    }

    public class CollectionItemTypeConverter : ExpandableObjectConverter
    {
    }
}
