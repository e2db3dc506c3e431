/*
 * Wraps an install folder; its hash, from GetSHA1, keys the per-target backup, log and temp
 * folders in Mod.
 */
using System.Security.Cryptography;
using ElriVel.utils;

namespace ElriVel.model
{
	public class ApplicationTarget
	{
		private string installDir;
		
		public string InstallDir {
			get {
				return installDir;
			}
			set {
				installDir = value;
			}
		}
		
		public ApplicationTarget(string dir)
		{
			installDir = dir;
		}
		
		public string GetInstallDir()
		{
			return installDir;
		}
		
		/// <summary>
		/// Keeps the first 3 characters, "..." and the last max-6, so the result is exactly max
		/// long; 98 characters with max 30 keeps the tail from index 74.
		/// </summary>
		public string GetTruncatedInstallDir(int max)
		{
			string result = installDir;
			if ((result.Length - max) > 0)
			{
				int firstCharToInclude = installDir.Length - max + 6;
				result = installDir.Substring(0, 3) + "..." + installDir.Substring(firstCharToInclude);
			}
			return result;
		}
		
		public override string ToString()
		{
			return "Game: " + installDir;
		}
		
		public string GetSHA1()
		{
			return SHA1Helper.getStringSHA1(installDir);
		}
	}
}
