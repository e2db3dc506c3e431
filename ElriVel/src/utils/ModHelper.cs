/*
 * Keeps the inventory of target applications and their installed mods in a registry key under the
 * current user. Each application is a value whose name is the SHA1 of its folder path and whose
 * data is that path, plus a subkey of the same name; each mod installed to it is a value named by
 * the mod's SHA1 inside that subkey, set to true. AddApplication creates the subkey that the mod
 * methods open. It also derives per-mod folders under the configured install directory and maps
 * statuses to display colours.
 */
using ElriVel.model;
using System;
using System.IO;
using System.Collections.Generic;
using Microsoft.Win32;

namespace ElriVel.utils
{
	/// <summary>
	/// ModHelper
	/// peristence
	/// </summary>
	public sealed class ModHelper
	{
		private static string REGKEY_APP_ROOT = "Software\\alnovia\\PridaTec\\app";
		private Microsoft.Win32.RegistryKey appKey;
		
		private static ModHelper instance = new ModHelper();
		public static ModHelper Instance {
			get { return instance; }
		}
		
		private ModHelper()
		{			
			// retrieve current mod inventory
			appKey  = Registry.CurrentUser.OpenSubKey(REGKEY_APP_ROOT, true);
			if(appKey == null)	{
				appKey = Registry.CurrentUser.CreateSubKey(REGKEY_APP_ROOT);
			}
		}
	
	/**
	 * APPLICATION MANAGEMENT
	 */	
	public string[] getApplicationsList() {
		List<string> applications = new List<string>();
		foreach(string valueName in appKey.GetValueNames()) {
			applications.Add(appKey.GetValue(valueName).ToString());
		}		
		return applications.ToArray();
	}
	
	public ApplicationItem[] getApplications()
	{
		List<ApplicationItem> applications = new List<ApplicationItem>();
		foreach(string sha1 in appKey.GetValueNames()) {
			applications.Add(new ApplicationItem(appKey.GetValue(sha1).ToString(), sha1));
		}
		return applications.ToArray();
	}
	
	public void AddApplication(string path) {
		// alimentation du registre
		if(Directory.Exists(path)) {
			// Only existing folders are registered; adding the same path again yields the same
			// hash, so the value is overwritten and CreateSubKey opens the existing subkey.
			appKey.SetValue(ElriVel.utils.SHA1Helper.getStringSHA1(path), path);
			// creation d'une sous clé
			appKey.CreateSubKey(ElriVel.utils.SHA1Helper.getStringSHA1(path)).Close();		
		}
	}
	
	public void DeleteApplication(string sha1) {		
		// The value is removed first; the subkey is deleted only if it opens, and it is closed
		// before DeleteSubKey.
		appKey.DeleteValue(sha1);
		RegistryKey currentAppKey = appKey.OpenSubKey(sha1);
		if(currentAppKey != null) {
			currentAppKey.Close();
			appKey.DeleteSubKey(sha1);		
		}
	}
	
	/**
	 * INSTALLTION MANAGEMENT
	 */
	public void AddModToApplication(string appSha1, string modSha1) {
		RegistryKey currentAppKey = appKey.OpenSubKey(appSha1, true);
		currentAppKey.SetValue(modSha1, true);
		currentAppKey.Close();
	}
	
	public void DeleteModToApplication(string appSha1, string modSha1) {
		RegistryKey currentAppKey = appKey.OpenSubKey(appSha1, true);
		currentAppKey.DeleteValue(modSha1);
		currentAppKey.Close();
	}
	
	public bool IsModInstalledToApplication(string appSha1, string modSha1) {
		// Reopens the application subkey from the root path instead of through appKey; the using
		// block disposes it once the check returns.
		using (RegistryKey appKeys = Registry.CurrentUser.OpenSubKey(ModHelper.REGKEY_APP_ROOT  + "\\" + appSha1, true)) {
			return ((IList<string>)appKeys.GetValueNames()).Contains(modSha1);
		}
	}
	

	public string GetImgDir() {
		return Path.Combine(Config.Instance.GetInstallDir(), "img");
	}
	
	// création des chemins spécifiques à installer son mod
	public string GetModInstallDir(string appSha1, string modSha1) {
		// E.g. installDir\data\{appSha1}\{modSha1}; the backup folder and operations.log both sit
		// inside it.
		return Path.Combine(Config.Instance.GetInstallDir(), "data", appSha1, modSha1);
	}
	
	public string GetBackupDir(string appSha1, string modSha1) {
		return Path.Combine(GetModInstallDir(appSha1, modSha1), "backup");
	}
	
	public string GetLogFile(string appSha1, string modSha1) {
		return Path.Combine(GetModInstallDir(appSha1, modSha1), "operations.log");
	}

	/**
	 * status management
	 */
	public System.Drawing.Color GetModColor(Status status) {
		switch(status) {
			case Status.uninstalled:
				return System.Drawing.Color.Black;			
			case Status.installed:
				return System.Drawing.Color.Blue;		
			case Status.repairable:
				return System.Drawing.Color.DarkOrange;	
			case Status.broken:
				return System.Drawing.Color.Red;	
			// unknown and notCompatible land here and share black with uninstalled.
			default:
				return System.Drawing.Color.Black;			
		}
	}
	
	}
}
