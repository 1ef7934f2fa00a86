using System;

namespace Assets.Scripts.Network.WAS
{
	/// <summary>
	/// Names the column (the JSON name) a property of a web server row is read from, where it
	/// differs from the property's own name.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class DatabaseAttribute : Attribute
	{
		public string ColumnName { get; set; }
	}
}
