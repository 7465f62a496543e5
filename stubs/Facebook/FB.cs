// Stand-in for the Facebook SDK (a sign-in service): no network. Login succeeds as the player of a
// small local social graph (graph.json beside this file, or the file a test names in graphFile);
// the graph calls answer from it, posting a score changes it, and AppRequest records the request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Facebook
{
	public delegate void FacebookDelegate(FBResult result);

	public delegate void InitDelegate();

	public enum HttpMethod { GET, POST }

	public class FBResult
	{
		public string Text;
		public string Error;
	}

	public static class Util
	{
		public static void Log(string message) { Console.WriteLine(message); }
	}

	public static class FB
	{
		// The graph: {"me": id, "users": {id: {"name", "first_name", "score"?}}, "friends": [id, ...]}.
		public static string graphFile = Path.Combine(AppContext.BaseDirectory, "Facebook", "graph.json");
		public static readonly List<KeyValuePair<string, string[]>> requests = new List<KeyValuePair<string, string[]>>();
		static JsonObject graph;

		public static bool IsInitialized { get; private set; }

		public static bool IsLoggedIn { get; private set; }

		public static string UserId { get; private set; } = "";

		public static void Init(InitDelegate onInitComplete)
		{
			graph = JsonNode.Parse(File.ReadAllText(graphFile)).AsObject();
			requests.Clear();
			IsInitialized = true;
			IsLoggedIn = false;
			UserId = "";
			onInitComplete();
		}

		/// <summary>
		/// The scope is ignored and no dialog is shown; the real SDK asks the player for those
		/// permissions.
		/// </summary>
		public static void Login(string scope, FacebookDelegate callback)
		{
			IsLoggedIn = true;
			UserId = (string)graph["me"];
			callback(new FBResult { Text = "{\"is_logged_in\":true,\"user_id\":\"" + UserId + "\"}" });
		}

		// Answers "/me", "/me/friends", "/app/scores" and a POST to "/me/scores" with a "score".
		public static void API(string query, HttpMethod method, FacebookDelegate callback, Dictionary<string, string> formData = null)
		{
			string path = query.Split('?')[0];
			if (!IsLoggedIn) { callback(new FBResult { Error = "not logged in" }); return; }
			var result = new JsonObject();
			if (path == "/me/scores" && method == HttpMethod.POST)
			{
				User(UserId)["score"] = int.Parse(formData["score"]);
				result["success"] = true;
			}
			else if (path == "/me") result = Person(UserId);
			else if (path == "/me/friends") result["data"] = new JsonArray(Friends().Select(id => (JsonNode)Person(id)).ToArray());
			else if (path == "/app/scores")
			{
				var data = new JsonArray();
				foreach (string id in new[] { UserId }.Concat(Friends()))
					if (User(id)["score"] != null)
						data.Add(new JsonObject { ["user"] = new JsonObject { ["id"] = id, ["name"] = (string)User(id)["name"] }, ["score"] = (int)User(id)["score"] });
				result["data"] = data;
			}
			else { callback(new FBResult { Error = "unknown path " + path }); return; }
			callback(new FBResult { Text = result.ToJsonString() });
		}

		/// <summary>
		/// Only to and callback are used here; with no recipients named, the request goes to every
		/// friend, where the real SDK lets the player pick them.
		/// </summary>
		public static void AppRequest(string message, string[] to, string filters, string[] excludeIds, int? maxRecipients, string data, string title, FacebookDelegate callback)
		{
			string[] recipients = to ?? Friends().ToArray();
			requests.Add(new KeyValuePair<string, string[]>(message, recipients));
			var answer = new JsonObject { ["request"] = requests.Count.ToString(), ["to"] = new JsonArray(recipients.Select(r => (JsonNode)r).ToArray()) };
			if (callback != null) callback(new FBResult { Text = answer.ToJsonString() });
		}

		static JsonObject User(string id) { return graph["users"][id].AsObject(); }

		static IEnumerable<string> Friends() { return graph["friends"].AsArray().Select(f => (string)f); }

		static JsonObject Person(string id)
		{
			return new JsonObject
			{
				["id"] = id,
				["name"] = (string)User(id)["name"],
				["first_name"] = (string)User(id)["first_name"],
				["picture"] = new JsonObject { ["data"] = new JsonObject { ["url"] = "graph/" + id + "/picture" } }
			};
		}
	}
}

namespace Facebook.MiniJSON
{
	public static class Json
	{
		// Objects become Dictionary<string, object>, arrays List<object>, numbers long or double;
		// no text, or text that is not JSON, gives null.
		public static object Deserialize(string json)
		{
			if (json == null) return null;
			try { using (JsonDocument doc = JsonDocument.Parse(json)) return Convert(doc.RootElement); }
			catch (JsonException) { return null; }
		}

		static object Convert(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object: return e.EnumerateObject().ToDictionary(p => p.Name, p => Convert(p.Value));
				case JsonValueKind.Array: return e.EnumerateArray().Select(Convert).ToList();
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.Number: return e.TryGetInt64(out long l) ? (object)l : e.GetDouble();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				default: return null;
			}
		}
	}
}
