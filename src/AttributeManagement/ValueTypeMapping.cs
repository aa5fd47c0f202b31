/*
 * Maps the value_type strings of state parameters to the StateParam class that StateParamFactory
 * instantiates. Tupel and List names map to array parameters split on spaces, and the digit is not
 * checked: floatTupel3 with "1 2" gives a two-element array.
 */
using System;
using System.Collections.Generic;

namespace torneTec.AttributeManagement
{
	public class ValueTypeMapping
	{
		// hash table of tuples
		private Dictionary<string, Type> typeMapping = new Dictionary<string, Type>();

		internal ValueTypeMapping()
		{
			typeMapping.Add("floatTupel2", typeof(StateArrayParam<float>));
			typeMapping.Add("floatTupel3", typeof(StateArrayParam<float>));
			typeMapping.Add("floatTupel4", typeof(StateArrayParam<float>));
			typeMapping.Add("floatList", typeof(StateArrayParam<float>));

			typeMapping.Add("intTupel2", typeof(StateArrayParam<int>));
			typeMapping.Add("intTupel3", typeof(StateArrayParam<int>));
			typeMapping.Add("intTupel4", typeof(StateArrayParam<int>));
			typeMapping.Add("intList", typeof(StateArrayParam<int>));

			typeMapping.Add("stringList", typeof(StateArrayParam<string>));

			typeMapping.Add("longTupel2", typeof(StateArrayParam<long>));
			typeMapping.Add("longTupel3", typeof(StateArrayParam<long>));
			typeMapping.Add("longTupel4", typeof(StateArrayParam<long>));
			typeMapping.Add("longList", typeof(StateArrayParam<long>));

			typeMapping.Add("int", typeof(StateParam<int>));
			// bool uses an int parameter, so text such as "true" fails conversion and Value stays
			// null.
			typeMapping.Add("bool", typeof(StateParam<int>));
			typeMapping.Add("float", typeof(StateParam<float>));
			typeMapping.Add("string", typeof(StateParam<string>));
			typeMapping.Add("long", typeof(StateParam<long>));
		}

		internal Type GetMappedType(string key)
		{
			// An unknown key throws KeyNotFoundException; CreateStateParam does not catch it.
			return typeMapping[key];
		}
	}
}
