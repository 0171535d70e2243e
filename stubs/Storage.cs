// Engine stand-in: PlayerPrefs kept in one file under persistentDataPath, and Resources.Load from src/Resources
// (copied next to the program): text files as TextAsset, .png as Texture2D, art without a file as a blank placeholder,
// prefabs from Host.Prefab.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public sealed class PlayerPrefs
	{
		const string FileName = "playerprefs.json";
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetFloat(string key, float value) => values[key] = value;
		public static void SetString(string key, string value) => values[key] = value ?? "";
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static void DeleteKey(string key) => values.Remove(key);
		public static void DeleteAll() => values.Clear();

		static string Path => System.IO.Path.Combine(Application.persistentDataPath, FileName);

		public static void Save()
		{
			if (Application.persistentDataPath == null) return;
			var stored = values.ToDictionary(p => p.Key, p => p.Value switch
			{
				int i => new[] { "int", i.ToString(CultureInfo.InvariantCulture) },
				float f => new[] { "float", f.ToString("R", CultureInfo.InvariantCulture) },
				_ => new[] { "string", (string)p.Value },
			});
			File.WriteAllText(Path, JsonSerializer.Serialize(stored));
		}

		internal static void Load()
		{
			values = new Dictionary<string, object>();
			if (!File.Exists(Path)) return;
			var stored = JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(Path));
			foreach (var p in stored)
				values[p.Key] = p.Value[0] switch
				{
					"int" => int.Parse(p.Value[1], CultureInfo.InvariantCulture),
					"float" => float.Parse(p.Value[1], CultureInfo.InvariantCulture),
					_ => (object)p.Value[1],
				};
		}
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) : this(Encoding.UTF8.GetBytes(text ?? "")) { }
		internal TextAsset(byte[] data) { bytes = data; text = Encoding.UTF8.GetString(data).TrimStart('\uFEFF'); }
		public string text { get; }
		public byte[] bytes { get; }
		public override string ToString() => text;
	}

	public static class Resources
	{
		static Dictionary<string, string> files;
		static readonly string[] TextKinds = { ".xml", ".txt", ".json", ".bytes", ".csv", ".html", ".htm", ".yaml" };

		/// The file under Resources for a path without extension, found as Unity does, ignoring case.
		static string FileFor(string path)
		{
			if (files == null)
			{
				string root = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");
				files = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
				if (Directory.Exists(root))
					foreach (string f in Directory.EnumerateFiles(root, "*", SearchOption.AllDirectories))
					{
						string rel = System.IO.Path.GetRelativePath(root, f).Replace('\\', '/');
						rel = rel.Substring(0, rel.Length - System.IO.Path.GetExtension(rel).Length);
						// Where two files differ only in extension, the first one enumerated wins
						// for every requested type, whereas Unity chooses among same-named assets
						// by the type asked for.
						files.TryAdd(rel, f);
					}
			}
			return files.TryGetValue(path.Trim('/'), out string file) ? file : null;
		}

		static string LastPart(string path) => path.Substring(path.LastIndexOf('/') + 1);

		public static Object Load(string path) => Load(path, typeof(Object));
		public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

		public static Object Load(string path, Type type)
		{
			string file = FileFor(path);
			string name = LastPart(path);
			if (file != null)
			{
				bool isText = TextKinds.Contains(System.IO.Path.GetExtension(file).ToLowerInvariant());
				if (isText && type.IsAssignableFrom(typeof(TextAsset))) return new TextAsset(File.ReadAllBytes(file)) { name = name };
				if (System.IO.Path.GetExtension(file).ToLowerInvariant() == ".png")
				{
					Texture2D tex = Texture2D.FromPng(name, File.ReadAllBytes(file));
					if (type == typeof(Sprite))
					{
						Sprite sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
						sprite.name = name;
						return sprite;
					}
					if (type.IsAssignableFrom(typeof(Texture2D))) return tex;
				}
			}
			GameObject prefab = Host.FindPrefab(path);
			if (prefab != null && type.IsAssignableFrom(typeof(GameObject))) return prefab;
			// Art that has no file: a blank placeholder named after the path's last part. An untyped Load can't tell
			// which kind of art is meant; the scripts load untyped art as textures, so it gets a texture.
			if (type == typeof(Texture2D) || type == typeof(Texture) || type == typeof(Object)) return Texture2D.Placeholder(name);
			if (type == typeof(Sprite)) return Sprite.Placeholder(name);
			if (type == typeof(Material)) return new Material(Shader.Find("Standard")) { name = name };
			if (type == typeof(AudioClip)) return AudioClip.Placeholder(name);
			if (type == typeof(Font)) return new Font { name = name };
			return null;
		}

		/// <summary>
		/// This returns an operation that is already done and frees nothing, whereas Unity's runs
		/// over later frames and unloads assets nothing references.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { isDone = true, progress = 1f };
	}
}
