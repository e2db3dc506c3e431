/*
 * Deploys one file. An existing destination file is moved into the backup folder, unless a backup
 * is already there, and then the extracted file is moved into place. The returned Operation goes
 * into the mod's log, and Undeploy later receives it back to decide what to restore and which
 * created folders to delete.
 */
using System;
using System.IO;
using ElriVel;
using ElriVel.model;
using ElriVel.utils;

namespace ElriVel
{
	public class RawFile : Component
	{
		public RawFile(string iOrigFile, string iOrigDir, string iDestDir, string iBackupDir) : base(iOrigFile, iOrigDir, iDestDir, iBackupDir)
		{
		}
		
		public override Operation Deploy()
		{
			Operation res = null;
			Console.WriteLine("Deploy component '" + origFile + "' to destination '" + destFile + "'");
			
			// First check the backupDir exist
			if (!Directory.Exists(backupDir))
			{
				Directory.CreateDirectory(backupDir);
			}
			
			if (File.Exists(destFile))
			{
				// Misc is the first missing folder above the file; since the file exists, its
				// folder exists and the FileHelper test shows an empty result then.
				res = new Operation(OperationType.replace, destFile, FileHelper.Instance.GetFirstNewFolder(Path.GetDirectoryName(destFile)), SHA1Helper.getStringSHA1(destFile));
				Console.WriteLine("Backup-ing existing file '" + origFile + "' to '" + backupDir + "'");
				// Create the backupFile directory
				if (!Directory.GetParent(backupFile).Exists)
				{
					Directory.CreateDirectory(Directory.GetParent(backupFile).FullName);
				}
				if (File.Exists(backupFile))
				{
					// A backup left by an earlier install holds the original, so it is kept and
					// the file now in place is dropped.
					File.Delete(destFile);
				}
				else
				{
					File.Move(destFile, backupFile);
				}
			}
			else
			{
				res = new Operation(OperationType.add, destFile, FileHelper.Instance.GetFirstNewFolder(Path.GetDirectoryName(destFile)), SHA1Helper.getStringSHA1(destFile));
			}
			
			Console.WriteLine("Writing file new file");
			if (!new FileInfo(destFile).Directory.Exists)
			{
				new FileInfo(destFile).Directory.Create();
			}
			// Moves rather than copies, so the extracted file is no longer at origFile afterwards.
			File.Move(origFile, destFile);
			
			return res;
		}
		
		public override void Undeploy(Operation operation)
		{
			// Only a file whose content still equals the mod's file is removed; a changed file is
			// left alone.
			if (File.Exists(destFile) && SHA1Helper.getFileSHA1(origFile) == SHA1Helper.getFileSHA1(destFile))
			{
				File.Delete(destFile);
				if (operation.Type == OperationType.regexp || operation.Type == OperationType.replace)
				{
					if (File.Exists(backupFile))
					{
						File.Move(backupFile, destFile);
						return;
					}
				}
				// Misc names the shallowest folder Deploy created, so deleting it recursively
				// removes every folder made for this file.
				if (operation.Misc.Length > 0)
				{
					Directory.Delete(operation.Misc, true);
				}
			}
		}
		
		/// <summary>
		/// Installed when content matches the mod; broken when it differs from both mod and backup;
		/// repairable otherwise, including a missing file.
		/// </summary>
		public override Status GetStatus()
		{
			if (File.Exists(destFile))
			{
				if (SHA1Helper.getFileSHA1(destFile) == SHA1Helper.getFileSHA1(origFile))
				{
					return Status.installed;
				}
				if (File.Exists(backupFile))
				{
					if (SHA1Helper.getFileSHA1(destFile) == SHA1Helper.getFileSHA1(backupFile))
					{
						return Status.repairable;
					}
					return Status.broken;
				}
			}
			return Status.repairable;
		}
		
		public bool IsValid()
		{
			bool res = true;
			return res;
		}
		
		public override string ToString()
		{
			string res = "RAWFile:";
			res += "\n\t\torig file:" + origFile;
			res += "\n\t\torig dir:" + origDir;
			res += "\n\t\tdest file:" + destFile;
			res += "\n\t\tdest dir:" + destDir;
			res += "\n\t\tback-up File:" + backupFile;
			res += "\n\t\tback-up dir:" + backupDir;
			return res;
		}
	}
}
