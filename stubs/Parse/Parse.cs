// Stand-in for the Parse SDK (cloud objects, queries and users); not the real library.
// The "server" is a JSON file, ParseServer.Folder/parse.json, apart from the device's save folder.
// Every call works on that file at once and hands back an already finished Task; failures fault the
// Task with a ParseException, as the real client does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;

namespace Parse
{
	/// <summary>The server side: class name -> object id -> fields, kept in Folder/parse.json.</summary>
	public static class ParseServer
	{
		/// <summary>The server's folder; the host sets it.</summary>
		public static string Folder { get; set; } = "./cloud";

		static readonly object gate = new object();
		static readonly Random random = new Random();

		/// <summary>Runs one request on the stored data under a lock; the data is written back when save is true.</summary>
		internal static T Request<T>(bool save, Func<Dictionary<string, Dictionary<string, Dictionary<string, object>>>, T> work)
		{
			lock (gate) {
				string path = Path.Combine(Folder, "parse.json");
				var db = new Dictionary<string, Dictionary<string, Dictionary<string, object>>>();
				if (File.Exists(path))
					foreach (var c in JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, Dictionary<string, JsonElement>>>>(File.ReadAllText(path)))
						db[c.Key] = c.Value.ToDictionary(o => o.Key, o => o.Value.ToDictionary(f => f.Key, f => Plain(f.Value)));
				T result = work(db);
				if (save) {
					Directory.CreateDirectory(Folder);
					File.WriteAllText(path, JsonSerializer.Serialize(db));
				}
				return result;
			}
		}

		internal static void Store(Dictionary<string, Dictionary<string, Dictionary<string, object>>> db, ParseObject obj)
		{
			if (!db.TryGetValue(obj.className, out var objects)) db[obj.className] = objects = new Dictionary<string, Dictionary<string, object>>();
			const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
			while (obj.ObjectId == null) {
				string id = new string(Enumerable.Range(0, 10).Select(_ => chars[random.Next(chars.Length)]).ToArray());
				if (!objects.ContainsKey(id)) obj.ObjectId = id;
			}
			objects[obj.ObjectId] = new Dictionary<string, object>(obj.data);
		}

		internal static IEnumerable<KeyValuePair<string, Dictionary<string, object>>> Objects(Dictionary<string, Dictionary<string, Dictionary<string, object>>> db, string className)
			=> db.TryGetValue(className, out var objects) ? objects : Enumerable.Empty<KeyValuePair<string, Dictionary<string, object>>>();

		internal static bool Same(object a, object b) => JsonSerializer.Serialize(a) == JsonSerializer.Serialize(b);

		internal static Task<T> Fail<T>(ParseException.ErrorCode code, string message) => Task.FromException<T>(new ParseException(code, message));

		/// A stored JSON value as plain values, as the MiniJSON stand-in reads them.
		static object Plain(JsonElement e) => Facebook.MiniJSON.Json.Plain(e);
	}

	public class ParseObject
	{
		internal readonly string className;
		internal Dictionary<string, object> data = new Dictionary<string, object>();

		public ParseObject(string className) { this.className = className; }

		public string ObjectId { get; internal set; }

		/// <summary>
		/// This indexer can only set a field; the Parse client's indexer can also read one.
		/// </summary>
		public object this[string key] { set => data[key] = value; }

		public bool ContainsKey(string key) => data.ContainsKey(key);

		public T Get<T>(string key)
		{
			object v = data[key];
			if (v is T t) return t;
			if (typeof(T) == typeof(List<object>) && v is IEnumerable list) return (T)(object)list.Cast<object>().ToList();
			return (T)Convert.ChangeType(v, typeof(T), CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Only the fields that were set are stored; the Parse server also records createdAt and
		/// updatedAt for a saved object.
		/// </summary>
		public Task SaveAsync() => ParseServer.Request(true, db => { ParseServer.Store(db, this); return Task.CompletedTask; });

		public static ParseQuery<ParseObject> GetQuery(string className) => new ParseQuery<ParseObject>(className, new Dictionary<string, object>());

		internal static T Load<T>(T obj, KeyValuePair<string, Dictionary<string, object>> stored) where T : ParseObject
		{
			obj.ObjectId = stored.Key;
			obj.data = new Dictionary<string, object>(stored.Value);
			return obj;
		}
	}

	public class ParseQuery<T> where T : ParseObject
	{
		readonly string className;
		readonly Dictionary<string, object> equal;

		internal ParseQuery(string className, Dictionary<string, object> equal) { this.className = className; this.equal = equal; }

		public ParseQuery<T> WhereEqualTo(string key, object value)
			=> new ParseQuery<T>(className, new Dictionary<string, object>(equal) { [key] = value });

		public Task<T> FirstAsync() => ParseServer.Request(false, db => {
			foreach (var o in ParseServer.Objects(db, className))
				if (equal.All(w => o.Value.TryGetValue(w.Key, out var v) && ParseServer.Same(v, w.Value)))
					return Task.FromResult((T)ParseObject.Load(new ParseObject(className), o));
			return ParseServer.Fail<T>(ParseException.ErrorCode.ObjectNotFound, "No results matched the query.");
		});
	}

	public class ParseUser : ParseObject
	{
		public ParseUser() : base("_User") { }

		public string Username { get => data.TryGetValue("username", out var v) ? (string)v : null; set => data["username"] = value; }
		public string Password { set => data["password"] = value; }

		/// <summary>
		/// Nothing checks the username or password here. The Parse client refuses to sign up a user
		/// whose username or password is empty.
		/// </summary>
		public Task SignUpAsync() => ParseServer.Request<Task>(true, db => {
			if (ParseServer.Objects(db, className).Any(o => ParseServer.Same(o.Value["username"], Username)))
				return ParseServer.Fail<bool>(ParseException.ErrorCode.UsernameTaken, "Account already exists for this username.");
			ParseServer.Store(db, this);
			return Task.CompletedTask;
		});

		public static Task<ParseUser> LogInAsync(string username, string password) => ParseServer.Request(false, db => {
			foreach (var o in ParseServer.Objects(db, "_User"))
				if (ParseServer.Same(o.Value["username"], username) && ParseServer.Same(o.Value["password"], password)) {
					var user = Load(new ParseUser(), o);
					user.data.Remove("password");
					return Task.FromResult(user);
				}
			return ParseServer.Fail<ParseUser>(ParseException.ErrorCode.ObjectNotFound, "invalid login parameters");
		});
	}

	public class ParseException : Exception
	{
		public enum ErrorCode { ObjectNotFound = 101, UsernameTaken = 202 }

		public ParseException(ErrorCode code, string message) : base(message) { Code = code; }

		public ErrorCode Code { get; }
	}
}
