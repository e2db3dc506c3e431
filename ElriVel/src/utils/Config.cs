/*
 * Keeps user settings in a writable registry key under the current user, opened or created once
 * when the shared instance is built. Each getter checks whether its value name exists in the key
 * and otherwise returns a built-in default, so a setting is absent from the registry until a
 * setter writes it.
 */
using System;
using Microsoft.Win32;
using System.Collections;
using System.IO;

namespace ElriVel.utils
{
	/// <summary>
	/// Class containing user configuration
	/// </summary>
	public sealed class Config
	{
		private static string REGKEY_CONF_ROOT = "Software\\alnovia\\PridaTec\\config";
			
		private static string KEY_INSTALL_DIR	= "installDir";
		private static string KEY_DATA_DIR		= "dataDir";
		private static string KEY_UPDATES_CHECK = "updatesCheck";
		private static string KEY_UPDATES_URL	= "updatesUrl";
		
		private static string DEFAULT_INSTALL_DIR = 
				Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "PridaTec");	
						
		/// <summary>
		/// Resolves to the Saved Games subfolder of the current user's profile.
		/// </summary>
		private static string DEFAULT_DATA_DIR = 
				Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Saved Games\\PridaTec");		
						
		private static bool DEFAULT_UPDATES_CHECK = true;
		private static string DEFAULT_UPDATES_URL = "http://ip.jsontest.com/";
		private		Microsoft.Win32.RegistryKey confKey;
		
		public Microsoft.Win32.RegistryKey ConfKey {
			get { return confKey; }
		}
		
		private static Config instance = new Config();
		public static Config Instance {
			get { return instance; }
		}
		
		/// <summary>
		/// OpenSubKey with true asks for write access, which the setters need; if the key does not
		/// exist yet it is created instead.
		/// </summary>
		private Config(){
			// retrieve current conf
			confKey = Registry.CurrentUser.OpenSubKey(REGKEY_CONF_ROOT, true);
			if(confKey == null)	{
				confKey = Registry.CurrentUser.CreateSubKey(REGKEY_CONF_ROOT);
			}
		}		

		// check updates management
		//
		public bool AreUpdatesEnabled() {
			// SetValue with a bool stores its text form, e.g. True, which bool.Parse reads back;
			// GetValueNames is cast to IList so Contains can test for the name.
			if(((IList)confKey.GetValueNames()).Contains(Config.KEY_UPDATES_CHECK)) {
				return bool.Parse(confKey.GetValue(Config.KEY_UPDATES_CHECK).ToString());
			}	
			return DEFAULT_UPDATES_CHECK;
		}	
		
		public void SetUpdatesEnabled(bool value) {
			confKey.SetValue(Config.KEY_UPDATES_CHECK, value);
		}
		
		public string GetUpdatesUrl() {
			if(((IList)confKey.GetValueNames()).Contains(Config.KEY_UPDATES_URL)) {
				return (string) confKey.GetValue(Config.KEY_UPDATES_URL);
			}	
			return DEFAULT_UPDATES_URL;
		}
		
		// install directory management
		//			
		public string GetInstallDir() {
			if(((IList)confKey.GetValueNames()).Contains(Config.KEY_INSTALL_DIR)) {
				return (string) confKey.GetValue(Config.KEY_INSTALL_DIR);
			}	
			return DEFAULT_INSTALL_DIR;
		}
		
		// data directory for app & mod info management
		//
		public string GetDataDir() {
			if(((IList)confKey.GetValueNames()).Contains(Config.KEY_DATA_DIR)) {
				return (string) confKey.GetValue(Config.KEY_DATA_DIR);
			}	
			return DEFAULT_DATA_DIR;
		}		
			
		public void SetDataDir(string value) {
			confKey.SetValue(Config.KEY_DATA_DIR, value);
		}
	}
}
