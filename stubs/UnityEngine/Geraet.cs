// Stand-in for the Unity engine: the device and its settings (PlayerPrefs in a file, SystemInfo,
// Caching, RenderSettings, QualitySettings).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// Kept in the file Path (default: the environment variable UNITY_PLAYERPREFS, else
	/// "playerprefs.txt"), written on every change and read again when Path changes. A line per
	/// key: type (i or s), key and value, tab-separated, with \ tab and line breaks escaped.
	/// </summary>
	public static class PlayerPrefs
	{
		public static string Path = string.IsNullOrEmpty(Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS")) ? "playerprefs.txt" : Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS");
		static string geladen;
		static Dictionary<string, string> werte = new Dictionary<string, string>();

		public static int GetInt(string key, int defaultValue)
		{
			return Werte().TryGetValue(key, out string w) && w[0] == 'i' ? int.Parse(w.Substring(1), CultureInfo.InvariantCulture) : defaultValue;
		}
		public static string GetString(string key, string defaultValue) { return Werte().TryGetValue(key, out string w) && w[0] == 's' ? w.Substring(1) : defaultValue; }
		public static void SetInt(string key, int value) { Setze(key, "i" + value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Setze(key, "s" + value); }

		static Dictionary<string, string> Werte()
		{
			if (geladen == Path) { return werte; }
			werte = new Dictionary<string, string>();
			geladen = Path;
			if (!File.Exists(Path)) { return werte; }
			foreach (string zeile in File.ReadAllLines(Path, Encoding.UTF8))
			{
				string[] teile = zeile.Split('\t');
				if (teile.Length == 3) { werte[Zurueck(teile[1])] = teile[0] + Zurueck(teile[2]); }
			}
			return werte;
		}

		static void Setze(string key, string wert)
		{
			if (Werte().TryGetValue(key, out string alt) && alt == wert) { return; }
			werte[key] = wert;
			StringBuilder text = new StringBuilder();
			foreach (KeyValuePair<string, string> paar in werte)
			{
				text.Append(paar.Value[0]).Append('\t').Append(Schuetze(paar.Key)).Append('\t').Append(Schuetze(paar.Value.Substring(1))).Append('\n');
			}
			File.WriteAllText(Path, text.ToString(), Encoding.UTF8);
		}

		static string Schuetze(string s) { return (s ?? "").Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Zurueck(string s)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
				char c = s[++i];
				b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return b.ToString();
		}
	}

	public static class SystemInfo
	{
		/// <summary>A hash of this machine's id (or name), the same on every run.</summary>
		public static string deviceUniqueIdentifier
		{
			get
			{
				string id = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
				return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(id))).ToLowerInvariant();
			}
		}
		public static string deviceModel { get { return "PC (" + Environment.OSVersion.Platform + ")"; } }
	}

	/// <summary>Nothing is ever cached here.</summary>
	public static class Caching
	{
		public static long spaceFree { get { return new DriveInfo(System.IO.Path.GetTempPath()).AvailableFreeSpace; } }
		public static long spaceOccupied { get { return 0L; } }
	}

	public static class RenderSettings { public static bool fog; }

	public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

	public static class QualitySettings { public static QualityLevel currentLevel = QualityLevel.Good; }
}
