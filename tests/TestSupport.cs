using System.Collections.Generic;
using System.IO;
using ElriVel.utils;

namespace ElriVel.test
{
	/// <summary>
	/// Temp folders, mod archives and the Config settings that tests change and put back.
	/// </summary>
	public static class TestSupport
	{
		private static Dictionary<string, object> savedSettings;
		
		public static string NewTempDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "pridatec-test-" + Path.GetRandomFileName());
			Directory.CreateDirectory(dir);
			return dir;
		}
		
		/// <summary>
		/// Writes a mod archive: one top folder named like the archive holding each "path=content" file.
		/// </summary>
		public static string MakeArchive(string archive, params string[] files)
		{
			string staging = NewTempDir();
			foreach (string file in files)
			{
				string[] parts = file.Split(new char[] {'='}, 2);
				string path = Path.Combine(staging, Path.GetFileNameWithoutExtension(archive), parts[0]);
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				File.WriteAllText(path, parts[1]);
			}
			Directory.CreateDirectory(Path.GetDirectoryName(archive));
			FileHelper.Instance.Compress(staging, archive);
			Directory.Delete(staging, true);
			return archive;
		}
		
		/// <summary>
		/// Keeps the user's settings and points the install and data folders at temp folders.
		/// </summary>
		public static void UseTempSettings(string installDir, string dataDir)
		{
			SaveSettings();
			Config.Instance.ConfKey.SetValue("installDir", installDir);
			Config.Instance.SetDataDir(dataDir);
			Config.Instance.SetUpdatesEnabled(false);
		}
		
		public static void SaveSettings()
		{
			savedSettings = new Dictionary<string, object>();
			foreach (string name in Config.Instance.ConfKey.GetValueNames())
			{
				savedSettings.Add(name, Config.Instance.ConfKey.GetValue(name));
			}
		}
		
		public static void RestoreSettings()
		{
			foreach (string name in Config.Instance.ConfKey.GetValueNames())
			{
				Config.Instance.ConfKey.DeleteValue(name);
			}
			foreach (KeyValuePair<string, object> setting in savedSettings)
			{
				Config.Instance.ConfKey.SetValue(setting.Key, setting.Value);
			}
		}
	}
}
