using System.Linq;

namespace torneTec.AttributeManagement
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Xml;

    /// <summary>
    /// Helper class. Based on a given AttributeSet and an attribute name the GetX function gets the value from the XmlDocument-attribute DsObject/Attributes/Attribute.
    /// </summary>
    public class AttributeAssignmentHelper
    {
        /// <summary>
        /// Writes a colour into an existing colour array attribute, keeping its length. A 3-element
        /// array stores R, G, B and loses alpha; a 4-element array stores A, R, G, B. Any other
        /// length is written back unchanged.
        /// </summary>
        public static void SetColor(AttributeSet attributeSet, string attributeName, Color colorToSet)
        {
            int[] currentColor = GetArrayAttributeValue<int>(attributeSet, attributeName);
            // A missing attribute, a null set or an attribute of another type gives null here, so
            // nothing is created and the call does nothing.
            if (currentColor == null)
            {
                return;
            }

            // The stored length decides the layout, so a colour attribute never switches between
            // RGB and ARGB form.
            if (currentColor.Count() == 3)
            {
                currentColor[0] = colorToSet.R;
                currentColor[1] = colorToSet.G;
                currentColor[2] = colorToSet.B;
            }
            else if (currentColor.Count() == 4)
            {
                currentColor[0] = colorToSet.A;
                currentColor[1] = colorToSet.R;
                currentColor[2] = colorToSet.G;
                currentColor[3] = colorToSet.B;
            }

            // The array is written back because changing it locally is not relied on to update the
            // XML.
            AttributeAssignmentHelper.SetArrayAttributeValue(attributeSet, attributeName, currentColor);
        }

        /// <summary>
        /// Returns white when the attribute is missing or its array is not 3 or 4 long. A 3-element
        /// array is read as R, G, B with full opacity. A 4-element array is read as A, R, G, B, so
        /// { 128, 255, 0, 0 } gives half-transparent red.
        /// </summary>
        public static Color GetColor(AttributeSet attributeSet, string attributeName)
        {
            var color = Color.White;
            var currentValue = GetArrayAttributeValue<int>(attributeSet, attributeName);
            if (currentValue != null)
            {
                if (currentValue.Count() == 3)
                {
                    // Color.FromArgb throws ArgumentException if any stored component lies outside
                    // 0 to 255.
                    color = Color.FromArgb(currentValue[0], currentValue[1], currentValue[2]);
                }
                else if (currentValue.Count() == 4)
                {
                    color = Color.FromArgb(currentValue[0], currentValue[1], currentValue[2], currentValue[3]);
                }
            }

            return color;
        }

        /// <summary>
        ///  Set a value element of an XmlDocument-attribute DsObject/Attributes/Attribute.
        /// </summary>
        /// <typeparam name="T">Type of the value.</typeparam>
        /// <param name="attributeSet">AttributeSet-object holding the XmlDocument it is operating on.</param>
        /// <param name="attributeName">value of the XmlDocument-attribute DsObject/Attributes/Attribute.</param>
        /// <param name="valueToSet">The value to set.</param>
        public static void SetElementAttributeValue<T>(AttributeSet attributeSet, string attributeName, T valueToSet)
        {
            if (attributeSet != null)
            {
                // The cast must match the stored generic type exactly. An attribute stored as
                // ElementAttribute<int> is not found when T is long, and the write is silently
                // skipped.
                ElementAttribute<T> xmlNodeAttribute = attributeSet.GetAttribute(attributeName) as ElementAttribute<T>;
                if (xmlNodeAttribute != null)
                {
                    xmlNodeAttribute.SetValue(valueToSet);
                }
            }
        }

        /// <summary>
        /// Replaces the whole array. A null set, a missing name or a different element type leaves
        /// the attribute unchanged without an error.
        /// </summary>
        public static void SetArrayAttributeValue<T>(AttributeSet attributeSet, string attributeName, T[] valueToSet)
        {
            if (attributeSet != null)
            {
                var att = attributeSet.GetAttribute(attributeName) as ArrayElementAttribute<T>;
                if (att != null)
                {
                    att.SetValue(valueToSet);
                }
            }
        }

        /// <summary>
        /// Gets the element of an enumeration of the XmlDocument-attribute DsObject/Attributes/Attribute.
        /// </summary>
        /// <typeparam name="T">Type of the value.</typeparam>
        /// <param name="attributeSet">AttributeSet-object holding the XmlDocument it is operating on.</param>
        /// <param name="attributeName">value of the XmlDocument-attribute DsObject/Attributes/Attribute.</param>
        /// <returns>Actual attribute value</returns>
        public static T GetEnumAttributeValue<T>(AttributeSet attributeSet, string attributeName)
        {
            // The enum is stored as its int value. Undefined values and missing attributes both
            // give default(T), which is usually the member with value 0.
            T returnValue = default(T);
            int attribute = GetElementAttributeValue<int>(attributeSet, attributeName);
            // Enum.IsDefined throws if T is not an enum, or if the enum's underlying type is not
            // int.
            if (Enum.IsDefined(typeof(T), attribute))
            {
                // For a [Flags] enum, combined values are not defined members, so they fall back
                // to default(T).
                returnValue = (T)Enum.Parse(typeof(T), attribute.ToString());
            }

            return returnValue;
        }

        /// <summary>
        /// Gets the value of the XmlDocument-attribute DsObject/Attributes/Attribute.
        /// </summary>
        /// <typeparam name="T">Type of the value.</typeparam>
        /// <param name="attributeSet">AttributeSet-object holding the XmlDocument it is operating on.</param>
        /// <param name="attributeName">value of the XmlDocument-attribute DsObject/Attributes/Attribute.</param>
        /// <returns>Actual attribute value</returns>
        public static T GetElementAttributeValue<T>(AttributeSet attributeSet, string attributeName)
        {
            // A missing attribute and a stored default value cannot be told apart: both return
            // default(T).
            T attributeValue = default(T);
            if (attributeSet != null)
            {
                ElementAttribute<T> currentAttribute = attributeSet.GetAttribute(attributeName) as ElementAttribute<T>;

                if (currentAttribute != null)
                {
                    attributeValue = currentAttribute.GetValue();
                }
            }
            return attributeValue;
        }

        /// <summary>
        /// Gets the array value of the XmlDocument-attribute DsObject/Attributes/Attribute.
        /// </summary>
        /// <typeparam name="T">Type of the value.</typeparam>
        /// <param name="attributeSet">AttributeSet-object holding the XmlDocument it is operating on.</param>
        /// <param name="attributeName">value of the XmlDocument-attribute DsObject/Attributes/Attribute.</param>
        /// <returns>Actual attribute value</returns>
        public static T[] GetArrayAttributeValue<T>(AttributeSet attributeSet, string attributeName)
        {
            T[] attributeValues = null;
            if (attributeSet != null)
            {
                ArrayElementAttribute<T> currentAttribute = attributeSet.GetAttribute(attributeName) as ArrayElementAttribute<T>;

                if (currentAttribute != null)
                {
                    attributeValues = currentAttribute.GetValue();
                }
            }
            return attributeValues;
        }

        /// <summary>
        /// Returns default(T) for an out-of-range index or a missing array instead of throwing.
        /// </summary>
        public static T GetArrayAttributeElement<T>(AttributeSet attributeSet, string attributeName, int index)
        {
            T attributeValue = default(T);

            var elements = GetArrayAttributeValue<T>(attributeSet, attributeName);
            if (elements != null && index >= 0 && index < elements.Count())
            {
                attributeValue = elements[index];
            }

            return attributeValue;
        }

        /// <summary>
        /// Only existing positions are written. An out-of-range index neither grows the array nor
        /// reports an error.
        /// </summary>
        public static void SetArrayAttributeElement<T>(AttributeSet attributeSet, string attributeName, int index, T value)
        {
            var values = GetArrayAttributeValue<T>(attributeSet, attributeName);
            if (values != null && index >= 0 && index < values.Count())
            {
                values[index] = value;
                SetArrayAttributeValue<T>(attributeSet, attributeName, values);
            }
        }

        /// <summary>
        /// Converting function for in- and out-parameters
        /// </summary>
        /// <param name="attributeSet">AttributeSet-object holding the XmlDocument it is operating on.</param>
        /// <param name="attributeName">value of the XmlDocument-attribute DsObject/Attributes/Attribute.</param>
        /// <returns>Returns the value converted to target type</returns>
        public static bool GetBooleanValue(AttributeSet attributeSet, string attributeName)
        {
            // Any non-zero stored int counts as true, so 2 or -1 read as true.
            return (AttributeAssignmentHelper.GetElementAttributeValue<int>(attributeSet, attributeName) != 0);
        }

        /// <summary>
        /// Sets the value of the XmlDocument-attribute DsObject/Attributes/Attribute.
        /// </summary>
        /// <param name="attributeSet">AttributeSet-object holding the XmlDocument it is operating on.</param>
        /// <param name="attributeName">value of the XmlDocument-attribute DsObject/Attributes/Attribute.</param>
        /// <param name="valueToSet">boolean-value of the XmlDocument-attribute DsObject/Attributes/Attribute.</param>
        public static void SetBooleanValue(AttributeSet attributeSet, string attributeName, bool valueToSet)
        {
            // Booleans are stored as 0 or 1 ints so GetBooleanValue can read them back.
            AttributeAssignmentHelper.SetElementAttributeValue<int>(attributeSet, attributeName, (valueToSet == true ? 1 : 0));
        }

        /// <summary>
        /// Update the BrowsableAttributes of the PropertyObject.
        /// </summary>
        /// <param name="prop">Attributename to get the correct BrowsableAttribute</param>
        /// <param name="isEnabled"><c>true</c> if parameter to set. <c>false</c> parameter not visible.</param>
        /// <param name="propertyObject">Object includes the parameter list.</param>
        public static void UpdateBrowsableFlag(string prop, bool isEnabled, object propertyObject)
        {
            PropertyDescriptor descriptor = null;
            BrowsableAttribute browsableAttr = null;
            FieldInfo fi = null;

            // Throws NullReferenceException if propertyObject is null.
            descriptor = TypeDescriptor.GetProperties(propertyObject.GetType())[prop];

            if (descriptor == null)
            {
                return;
            }

            browsableAttr = (BrowsableAttribute)descriptor.Attributes[typeof(BrowsableAttribute)];

            if (browsableAttr == null)
            {
                return;
            }

            // The private field is looked up by name. If it is not found, the call does nothing
            // and reports no error.
            fi = browsableAttr.GetType().GetField("browsable", BindingFlags.NonPublic | BindingFlags.Instance);

            if (fi != null)
            {
                // The attribute instance may be shared by every object of this type, so the change
                // can affect all instances, not just propertyObject.
                fi.SetValue(browsableAttr, isEnabled);
            }
        }

        /// <summary>
        /// Sets the font value.
        /// </summary>
        /// <param name="attributeSet">The attribute set.</param>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="valueToSet">The value to set.</param>
        public static void SetFontValue(AttributeSet attributeSet, string attributeName, string valueToSet)
        {
            if (attributeSet != null)
            {
                FontAttribute font = attributeSet.GetAttribute(attributeName) as FontAttribute;
                if (font != null)
                {
                    font.SetValue(valueToSet);
                }
            }
        }

        /// <summary>
        /// Gets the font value.
        /// </summary>
        /// <param name="attributeSet">The attribute set.</param>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns>The font value as a string</returns>
        public static string GetFontValue(AttributeSet attributeSet, string attributeName)
        {
            // Returns an empty string, not null, when the set or the font attribute is missing.
            string value = string.Empty;
            if (attributeSet != null)
            {
                FontAttribute font = attributeSet.GetAttribute(attributeName) as FontAttribute;
                if (font != null)
                {
                    value = font.GetFontAsString();
                }
            }

            return value;
        }
    }
}
