// Stand-in for the host's property grid library (torneTec.Visualization.PropertyGrid):
// the attributes that the add-on puts on its grid wrappers. Written from the add-on's calls;
// the localizable ones hand the text lookup to the framework's ResourceManager.
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Reflection;
using System.Resources;

namespace torneTec.Visualization.PropertyGrid
{
    internal static class ResourceText
    {
        // One manager a resource, so that its resources are read once, not once an attribute.
        private static readonly ConcurrentDictionary<string, ResourceManager> managers = new ConcurrentDictionary<string, ResourceManager>();

        public static string Get(string key, string resBaseName, string assembly)
        {
            return Get(key, managers.GetOrAdd(resBaseName + ", " + assembly, _ => new ResourceManager(resBaseName, Assembly.Load(assembly))));
        }

        public static string Get(string key, Type resType)
        {
            return Get(key, managers.GetOrAdd(resType.AssemblyQualifiedName, _ => new ResourceManager(resType)));
        }

        private static string Get(string key, ResourceManager manager)
        {
            try
            {
                return manager.GetString(key) ?? key;
            }
            catch (MissingManifestResourceException)
            {
                return key;
            }
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class LocalizableDisplayNameAttribute : DisplayNameAttribute
    {
        private readonly Func<string> lookup;
        private string text;

        public LocalizableDisplayNameAttribute(string key, string resBaseName, string assembly) { lookup = () => ResourceText.Get(key, resBaseName, assembly); }

        public LocalizableDisplayNameAttribute(string key, Type resType, string assembly) { lookup = () => ResourceText.Get(key, resType); }

        public override string DisplayName => text ?? (text = lookup());
    }

    [AttributeUsage(AttributeTargets.All)]
    public class LocalizableDescriptionAttribute : DescriptionAttribute
    {
        private readonly Func<string> lookup;
        private string text;

        public LocalizableDescriptionAttribute(string key, string resBaseName, string assembly) { lookup = () => ResourceText.Get(key, resBaseName, assembly); }

        public LocalizableDescriptionAttribute(string key, Type resType, string assembly) { lookup = () => ResourceText.Get(key, resType); }

        public override string Description => text ?? (text = lookup());
    }

    [AttributeUsage(AttributeTargets.All)]
    public class LocalizableCategoryAttribute : CategoryAttribute
    {
        private readonly Func<string> lookup;

        public LocalizableCategoryAttribute(string key, string resBaseName, string assembly) : this(key, resBaseName, assembly, 0) { }

        public LocalizableCategoryAttribute(string key, string resBaseName, string assembly, int sortOrder) : base(key)
        {
            lookup = () => ResourceText.Get(key, resBaseName, assembly);
            SortOrder = sortOrder;
        }

        public LocalizableCategoryAttribute(string key, Type resType, string assembly) : this(key, resType, assembly, 0) { }

        public LocalizableCategoryAttribute(string key, Type resType, string assembly, int sortOrder) : base(key)
        {
            lookup = () => ResourceText.Get(key, resType);
            SortOrder = sortOrder;
        }

        public int SortOrder { get; }

        protected override string GetLocalizedString(string value) => lookup();
    }

    [AttributeUsage(AttributeTargets.All)]
    public class ActionButtonAttribute : LocalizableDisplayNameAttribute
    {
        public ActionButtonAttribute(string key, string resBaseName, string assembly) : base(key, resBaseName, assembly) { }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class SortOrderAttribute : Attribute
    {
        public SortOrderAttribute(int index) { Index = index; }

        public int Index { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class SpinButtonIncrementAttribute : Attribute
    {
        public SpinButtonIncrementAttribute(double smallIncrement, double largeIncrement, double minimum, double maximum)
        {
            SmallIncrement = smallIncrement;
            LargeIncrement = largeIncrement;
            Minimum = minimum;
            Maximum = maximum;
        }

        public double SmallIncrement { get; }
        public double LargeIncrement { get; }
        public double Minimum { get; }
        public double Maximum { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class RangeCheckAttribute : Attribute
    {
        public RangeCheckAttribute(double minimum, double maximum) : this(minimum, maximum, true, true) { }

        public RangeCheckAttribute(double minimum, double maximum, bool inclusive) : this(minimum, maximum, inclusive, inclusive) { }

        public RangeCheckAttribute(double minimum, double maximum, bool includeMinimum, bool includeMaximum)
        {
            Minimum = minimum;
            Maximum = maximum;
            IncludeMinimum = includeMinimum;
            IncludeMaximum = includeMaximum;
        }

        public double Minimum { get; }
        public double Maximum { get; }
        public bool IncludeMinimum { get; }
        public bool IncludeMaximum { get; }

        /// <summary>Whether a value lies inside the range.</summary>
        public bool IsValid(double value)
        {
            return (IncludeMinimum ? value >= Minimum : value > Minimum) && (IncludeMaximum ? value <= Maximum : value < Maximum);
        }
    }

    /// <summary>The property is shown only while the master property of the given id has the given value.</summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class DependencyBindingAttribute : Attribute
    {
        public DependencyBindingAttribute(string guid, object value) { Guid = guid; Value = value; }

        public string Guid { get; }
        public object Value { get; }
    }

    /// <summary>The property is read-only unless the master property has the given value.</summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class DependencyInvokeBindingAttribute : Attribute
    {
        public DependencyInvokeBindingAttribute(string nameOrGuid, object value) { NameOrGuid = nameOrGuid; Value = value; }

        public string NameOrGuid { get; }
        public object Value { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class DependencyMasterAttribute : Attribute
    {
        public DependencyMasterAttribute(string guid) { Guid = guid; }

        public string Guid { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class StringFormatAttribute : Attribute
    {
        public StringFormatAttribute(string format) { Format = format; }

        public string Format { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class UnitAttribute : Attribute
    {
        public UnitAttribute(string unit) { Unit = unit; }

        public string Unit { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class OwnerDrawCellAttribute : Attribute
    {
        public OwnerDrawCellAttribute(Type cellType) { CellType = cellType; }

        public Type CellType { get; }
    }

    public enum ExpandableStyle
    {
        Always,
        Compact,
        Bold,
        ReadOnlyField
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ExpandableStyleAttribute : Attribute
    {
        public ExpandableStyleAttribute(ExpandableStyle style) { Style = style; }

        public ExpandableStyle Style { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ExpandedAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class AlphaChannelSupportedAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class MacrosAttribute : Attribute
    {
        public MacrosAttribute(string[] macros) { Macros = macros; }

        public string[] Macros { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyDisplayNameVisibleAttribute : Attribute
    {
        public PropertyDisplayNameVisibleAttribute(bool visible) { Visible = visible; }

        public bool Visible { get; }
    }

    /// <summary>Names the ConfigurationDescriptor that shows an object as a collection entry.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property)]
    public class ConfigurationDescriptorAttribute : Attribute
    {
        public ConfigurationDescriptorAttribute(Type descriptorType) { DescriptorType = descriptorType; }

        public Type DescriptorType { get; }
    }

    /// <summary>Names the ConfigurationCollectionDescriptor that edits a collection property.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property)]
    public class ConfigurationCollectionDescriptorAttribute : Attribute
    {
        public ConfigurationCollectionDescriptorAttribute(Type descriptorType) { DescriptorType = descriptorType; }

        public Type DescriptorType { get; }
    }
}
