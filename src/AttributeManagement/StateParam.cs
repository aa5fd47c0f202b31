using System;
using System.ComponentModel;
using System.Globalization;


namespace torneTec.AttributeManagement
{
	/// <summary>
	/// Abstract base class for any template like state parameter holding
	/// the value other mandatory attributes as name and value type from
	/// the XML node.
	/// </summary>
	public abstract class StateParamBase : IStateParam
	{
		private string paramName = "";
		/// <summary>
		/// Defaults to float until the factory sets the type read from the XML.
		/// </summary>
		private string paramValueType = "float";
		/// <summary>
		/// Holds T for StateParam&lt;T&gt; and T[] for StateArrayParam&lt;T&gt;, so callers must
		/// cast according to the concrete type.
		/// </summary>
		private object paramValue = null;

		#region IStateParam Members

		/// <summary>
		/// The name of the state parameter
		/// </summary>
		public string Name { get => paramName; set => paramName = value; }

		/// <summary>
		/// The value type like float, bool and many more.
		/// </summary>
		public string ValueType { get => paramValueType; set => paramValueType = value; }

		/// <summary>
		/// The value in its native type.
		/// </summary>
		public object Value { get => paramValue; set => paramValue = value; }

		/// <summary>
		/// AbstractMth
		/// Provides the client using an interface to set the value directly as
		/// a string as it comes from the instance XML and the implementing class
		/// converts it to the right format and stores it internally.
		/// </summary>
		/// <param name="valString">value as string</param>
		/// <returns>True when the value was converted to the type T correct and set</returns>
		public abstract bool SetValueAsString(string valString);

		#endregion
	}

	/// <summary>
	/// For the interpretable value types float, bool, integer and string basically the same code can be is used
	/// when a generic type should be use here depending on the C# type XmlConverter.ConvertTo will be
	/// used or not. Some differenet query calls are used debending on the value type.
	/// </summary>
	/// <typeparam name="T">Can be float, int, string or bool</typeparam>
	public class StateParam<T> : StateParamBase
	{
		/// <summary>
		/// Converts the string to the type given as parameter and stores it as native
		/// type internally.
		/// Supported value types are the ones defined by T.
		/// </summary>
		public override bool SetValueAsString(string valString)
		{
			bool bRet = false;

			try
			{
				// Conversion uses the invariant culture, so decimal separators in float
				// values do not depend on the machine settings.
				TypeConverter converter = TypeDescriptor.GetConverter(typeof(T));
				// On failure Value keeps its earlier content and only the false return reports the
				// problem.
				Value = (T)converter.ConvertFrom(null, CultureInfo.InvariantCulture, valString);
				bRet = true;
			}
			catch (TypeInitializationException)
			{
			}
			catch (Exception)
			{
			}

			return bRet;
		}
	}


	/// <summary>
	/// For the interpretable value types [float, bool, integer, string] x [List, Tupel]
	/// basically the same code can be is used
	/// when a generic type should be use here depending on the C# type XmlConverter.ConvertTo will be
	/// used or not. Some differenet query calls are used debending on the value type.
	/// </summary>
	/// <typeparam name="T">Can be float, int, string or bool</typeparam>
	public class StateArrayParam<T> : StateParamBase
	{
		/// <summary>
		/// Converts the string to the type given as parameter and stores it as native
		/// type internally.
		/// Supported value types are arrays of the item type T given as space separated values.
		/// </summary>
		public override bool SetValueAsString(string valString)
		{
			bool bRet = false;

			try
			{
				// Splits on single spaces only; a double space gives an empty item, which makes
				// the whole conversion fail, for example "1  2".
				string[] arrStrVal = valString.Split(' ');

				TypeConverter converter = TypeDescriptor.GetConverter(typeof(T));

				// The tuple types in the mapping do not restrict length; "1 2 3" gives three items
				// even for a floatTupel2.
				T[] arrVal = new T[arrStrVal.Length];

				int i = 0;
				foreach (string strVal in arrStrVal)
				{
					arrVal[i] = (T)converter.ConvertFrom(null, CultureInfo.InvariantCulture, strVal);
					i++;
				}

				// Value is replaced only after every item converted, so a partly bad string leaves
				// the old value.
				Value = arrVal;
				bRet = true;
			}
			catch (TypeInitializationException)
			{
			}
			catch (TypeLoadException)
			{
			}
			catch (ArrayTypeMismatchException)
			{
			}
			catch (Exception)
			{
			}

			return bRet;
		}
	}
}
