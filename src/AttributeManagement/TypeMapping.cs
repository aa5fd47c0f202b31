using System;
using System.Collections.Generic;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Class responsible for mapping the string based attribute names to .NET classes with templates.
    /// Templates are needed so the datatype is not known at class creation
    /// </summary>
    public class TypeMapping
    {
        /// <summary>
        /// Dictionary relating the string identifiers of the preset to .Net Classes
        /// </summary>
        private Dictionary<string, Type> typeMapping = new Dictionary<string, Type>();

        /// <summary>
        /// Constructor, setting up the dictionary 
        /// </summary>
        internal TypeMapping()
        {
            // The tuple and list keys all map to the same array class; the type gives no length
            // constraint.
            typeMapping.Add("floatTupel2", typeof(ArrayElementAttribute<float>));
            typeMapping.Add("floatTupel3", typeof(ArrayElementAttribute<float>));
            typeMapping.Add("floatTupel4", typeof(ArrayElementAttribute<float>));
            typeMapping.Add("floatList", typeof(ArrayElementAttribute<float>));
            typeMapping.Add("intTupel2", typeof(ArrayElementAttribute<int>));
            typeMapping.Add("intTupel3", typeof(ArrayElementAttribute<int>));
            typeMapping.Add("intTupel4", typeof(ArrayElementAttribute<int>));
            typeMapping.Add("intList", typeof(ArrayElementAttribute<int>));
            typeMapping.Add("stringList", typeof(ArrayElementAttribute<string>));
            typeMapping.Add("string", typeof(ElementAttribute<string>));
            typeMapping.Add("int", typeof(ElementAttribute<int>));
            // "bool" is stored as an int element, so values are expected as integers, not true or
            // false.
            typeMapping.Add("bool", typeof(ElementAttribute<int>));
            typeMapping.Add("float", typeof(ElementAttribute<float>));
            typeMapping.Add("font", typeof(FontAttribute));
        }

        /// <summary>
        /// Returns the System.Type associated with a key
        /// </summary>
        /// <param name="key">string identifier for the .Net Class</param>
        /// <returns>System.Type for class with template</returns>
        internal Type GetMappedType(string key)
        {
            // An unknown key throws KeyNotFoundException.
            return typeMapping[key];
        }
    }
}
