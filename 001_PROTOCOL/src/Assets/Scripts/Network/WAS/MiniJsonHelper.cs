using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace Assets.Scripts.Network.WAS
{
	/// <summary>
	/// Turns the web server's JSON into the request and response classes and back. Property names
	/// match whatever their case, a property marked with a Database column takes that column's
	/// name, and enums travel as numbers. Text that is not JSON of the type reads as null.
	/// </summary>
	public static class MiniJsonHelper
	{
		private static readonly JsonSerializerOptions s_options = new JsonSerializerOptions
		{
			PropertyNameCaseInsensitive = true,
			TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { UseColumnNames } },
		};

		private static void UseColumnNames(JsonTypeInfo typeInfo)
		{
			foreach (JsonPropertyInfo property in typeInfo.Properties)
			{
				ICustomAttributeProvider provider = property.AttributeProvider;
				if (provider == null)
					continue;

				object[] columns = provider.GetCustomAttributes(typeof(DatabaseAttribute), true);
				if (columns.Length > 0)
					property.Name = ((DatabaseAttribute)columns[0]).ColumnName;
			}
		}

		public static T Deserialize<T>(string json)
		{
			if (string.IsNullOrEmpty(json))
				return default(T);

			try
			{
				return JsonSerializer.Deserialize<T>(json, s_options);
			}
			catch (JsonException)
			{
				return default(T);
			}
		}

		public static string Serialize(object value)
		{
			return JsonSerializer.Serialize(value, value.GetType(), s_options);
		}
	}
}
