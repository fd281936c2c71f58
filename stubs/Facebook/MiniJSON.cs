// Stand-in for Facebook.MiniJSON (the JSON reader shipped with the Facebook Unity SDK); not the real library.
// Deserialize hands the text to System.Text.Json and returns what MiniJSON callers expect:
// Dictionary<string, object>, List<object>, string, long, double, bool or null (also for text that is not JSON).
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace Facebook.MiniJSON
{
	public static class Json
	{
		public static object Deserialize(string json)
		{
			if (json == null) return null;
			try {
				using (var doc = JsonDocument.Parse(json)) return Plain(doc.RootElement);
			} catch (JsonException) {
				return null;
			}
		}

		internal static object Plain(JsonElement e)
		{
			switch (e.ValueKind) {
			case JsonValueKind.Object: return e.EnumerateObject().ToDictionary(p => p.Name, p => Plain(p.Value));
			case JsonValueKind.Array: return e.EnumerateArray().Select(Plain).ToList();
			case JsonValueKind.String: return e.GetString();
			case JsonValueKind.Number: return e.TryGetInt64(out long l) ? (object)l : e.GetDouble();
			case JsonValueKind.True: return true;
			case JsonValueKind.False: return false;
			default: return null;
			}
		}
	}
}
