using System.Reflection;

namespace System
{
	/// <summary>
	/// Reads StringValueAttribute texts of enum members.
	/// </summary>
	public static class StringEnum
	{
		/// <summary>
		/// The member's StringValue, or null when it has none.
		/// </summary>
		public static string GetStringValue(this Enum value)
		{
			FieldInfo field = value.GetType().GetField(value.ToString());
			if (field == null)
				return null;
			StringValueAttribute[] attrs = (StringValueAttribute[])field.GetCustomAttributes(typeof(StringValueAttribute), false);
			return attrs.Length > 0 ? attrs[0].Value : null;
		}

		public static object Parse(Type type, string stringValue)
		{
			return Parse(type, stringValue, false);
		}

		/// <summary>
		/// The member of enum type whose StringValue equals stringValue, or null when none does.
		/// </summary>
		public static object Parse(Type type, string stringValue, bool ignoreCase)
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				StringValueAttribute[] attrs = (StringValueAttribute[])field.GetCustomAttributes(typeof(StringValueAttribute), false);
				if (attrs.Length > 0 && string.Compare(attrs[0].Value, stringValue, ignoreCase) == 0)
					return field.GetValue(null);
			}
			return null;
		}
	}
}
