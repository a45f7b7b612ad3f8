// Stand-in for LitJson (JsonMapper, JsonData): hands on to Newtonsoft.Json 13.0.4 with LitJson's ways (public fields and properties, compact, non-ASCII escaped).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LitJson
{
	public static class JsonMapper
	{
		static readonly JsonSerializerSettings settings = new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii };

		public static JsonData ToObject(string json)
		{
			using (JsonTextReader reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None })
				return JsonData.Wrap(JToken.ReadFrom(reader));
		}

		public static string ToJson(object obj) { return JsonConvert.SerializeObject(obj, Formatting.None, settings); }
	}

	public class JsonData
	{
		readonly JToken token;
		JsonData(JToken token) { this.token = token; }

		internal static JsonData Wrap(JToken t) { return t == null || t.Type == JTokenType.Null ? null : new JsonData(t); }

		public JsonData this[string name]
		{
			get
			{
				JObject o = token as JObject;
				if (o == null) throw new InvalidOperationException("Instance of JsonData is not a dictionary");
				JToken t;
				if (!o.TryGetValue(name, out t)) throw new KeyNotFoundException(name);
				return Wrap(t);
			}
		}

		public override string ToString()
		{
			JValue v = token as JValue;
			// For an object or array this gives compact JSON text, unlike LitJson, whose ToString
			// gives "JsonData object" or "JsonData array".
			return v != null ? Convert.ToString(v.Value, CultureInfo.InvariantCulture) : token.ToString(Formatting.None);
		}
	}
}
