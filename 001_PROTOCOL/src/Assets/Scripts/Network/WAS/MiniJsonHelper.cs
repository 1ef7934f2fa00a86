using System.Text.Json;

namespace Assets.Scripts.Network.WAS
{
	/// <summary>
	/// Turns the web server's JSON into the request and response classes and back. Property names
	/// match whatever their case, and enums travel as numbers. Text that is not JSON of the type
	/// reads as null.
	/// </summary>
	public static class MiniJsonHelper
	{
		private static readonly JsonSerializerOptions s_options = new JsonSerializerOptions
		{
			PropertyNameCaseInsensitive = true,
		};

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
