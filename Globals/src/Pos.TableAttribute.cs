namespace Globals{
using System.Reflection;
using Globals.Attributes;
/// <summary>
/// Summary description for GetAttribute.
/// </summary>
public static class GetAttribute
{
	/// <summary>
	/// Gets the column attribute of a property.
	/// </summary>
	/// <param name="pi">The property to inspect.</param>
	public static  Globals.Attributes.ColumnAttribute GetColumnAttribute(PropertyInfo pi)
	{
		// Passing false skips inherited attributes, so a marker placed only on a base class
		// property is not found here.
		var attrs = pi.GetCustomAttributes(false);

		for (int i = 0; i < attrs.Length; i++)
		{
			var attr = attrs[i];
			// The first matching attribute wins; if a property carries more than one, the rest are
			// ignored.
			if(attr is Attributes.ColumnAttribute)
				return(Attributes.ColumnAttribute) attr;
		}
		// Null means the property has no column marker, and callers must check for it.
		return null;
	}
	/// <summary>
	/// Gets the GridColumn attribute of a property.
	/// </summary>
	/// <param name="pi">The property to inspect.</param>
	public static Attributes.GridColumnAttribute GetGridColumnAttribute(System.Reflection.PropertyInfo pi)
	{
		var attrs = pi.GetCustomAttributes(false);

		for (int i = 0; i < attrs.Length; i++)
		{
			var attr = attrs[i];
			if(attr is Attributes.GridColumnAttribute)
				return (Attributes.GridColumnAttribute)attr;
		}
		return null;
	}

	/// <summary>
	/// Gets the Tablename from the custom attribute TableAttribute for
	/// the specified type of class.
	/// </summary>
	/// <param name="type">The type of class.</param>
	/// <returns>TableName</returns>
	public static string GetTableName(System.Type type)
	{
		// Inherited table markers are ignored, so a derived class needs its own marker or this
		// returns null.
		var classAttrs = type.GetCustomAttributes(false);
		for (int i = 0; i < classAttrs.Length; i++)
		{
			var attr = classAttrs[i];

			if (attr is TableAttribute)
				return ((TableAttribute)attr).TableName;
		}

		return null;
	}
}
}
