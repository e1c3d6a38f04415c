// Plain stand-in for Unity's PlayerPrefs, Resources, Application and Debug, written for this project; not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	// Kept in a JSON file (ints and strings), written on every change, so a later run finds what an earlier one saved.
	public static class PlayerPrefs
	{
		sealed class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		static string filePath = "playerprefs.json";
		static Store store;

		static Store Data => store ??= Read();

		// Setting it re-reads the prefs from that file.
		public static string FilePath
		{
			get => filePath;
			set {
				filePath = value;
				store = Read();
			}
		}

		static Store Read() => File.Exists(filePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(filePath)) ?? new Store() : new Store();

		static void Write()
		{
			string dir = Path.GetDirectoryName(Path.GetFullPath(filePath));
			Directory.CreateDirectory(dir);
			File.WriteAllText(filePath, JsonSerializer.Serialize(Data, new JsonSerializerOptions { WriteIndented = true }));
		}

		public static int GetInt(string key, int defaultValue = 0) => Data.ints.TryGetValue(key, out int v) ? v : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Data.strings.TryGetValue(key, out string v) ? v : defaultValue;

		public static void SetInt(string key, int value)
		{
			Data.strings.Remove(key);
			Data.ints[key] = value;
			Write();
		}

		public static void SetString(string key, string value)
		{
			Data.ints.Remove(key);
			Data.strings[key] = value;
			Write();
		}

		public static void DeleteAll()
		{
			store = new Store();
			Write();
		}
	}

	public static class Resources
	{
		public static string Folder { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");

		// A new asset GameObject named after the file when Folder/path.* exists, else null.
		public static Object Load(string path)
		{
			string dir = Path.Combine(Folder, Path.GetDirectoryName(path) ?? ""), file = Path.GetFileName(path);
			if (!Directory.Exists(dir) || Directory.GetFiles(dir, file + ".*").Length == 0)
				return null;
			var go = new GameObject(file);
			Host.MakeAsset(go);
			return go;
		}

		public static void UnloadUnusedAssets() { }
	}

	public static class Application
	{
		public static bool isPlaying => true;

		// Ends the host's run.
		public static void Quit() => Host.quit = true;

		// Carried out by the host at the end of the frame.
		public static void LoadLevel(int index) => Host.pendingLevel = index;
	}

	public static class Debug
	{
		public static void Log(object message) => Host.Out.WriteLine(message);
		public static void LogWarning(object message) => Host.Out.WriteLine("[warning] " + message);
		public static void LogError(object message) => Host.Out.WriteLine("[error] " + message);
	}
}
