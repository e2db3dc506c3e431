/*
 * Handles an empty folder from the archive. The base gets a null original file, so destDir is the
 * target and the hash comes from it. Deploy records whether it created the folder, and Undeploy
 * only removes folders it created.
 */
using System;
using System.IO;
using ElriVel;
using ElriVel.utils;

namespace ElriVel.model
{
	public class RawDirectory : Component
	{
		public RawDirectory(string iOrigDir, string iDestDir, string iBackupDir) : base(null, iOrigDir, iDestDir, iBackupDir)
		{
			
		}
		
		public override Operation Deploy()
		{
			Operation res = null;
			if (!Directory.Exists(destDir))
			{
				// GetFirstNewFolder runs before CreateDirectory; after it the whole path exists
				// and the result would be empty.
				res = new Operation(OperationType.add, destDir, FileHelper.Instance.GetFirstNewFolder(destDir), SHA1Helper.getStringSHA1(destDir));
				Directory.CreateDirectory(destDir);
			}
			else
			{
				res = new Operation(OperationType.confirm, destDir, null, SHA1Helper.getStringSHA1(destDir));
			}
			return res;
		}
		
		public bool IsValid()
		{
			bool res = true;
			return res;
		}
		
		public override void Undeploy(Operation operation)
		{
			// A confirmed folder existed before install, so it is kept.
			if (operation.Type == OperationType.add)
			{
				if (Directory.Exists(destDir))
				{
					// Deletes operation.Misc, which may be an ancestor of destDir, or destDir itself
					// when Misc is empty.
					Directory.Delete(operation.Misc.Length > 0 ? operation.Misc : destDir, true);
				}				
			}
		}
		
		public override Status GetStatus()
		{
			if (Directory.Exists(destDir))
			{
				return Status.installed;
			}
			return Status.repairable;
		}
		
		public override string ToString()
		{
			string res = "RAWDirectory:";
			res += "\n\t\torig dir:" + origDir;
			res += "\n\t\tdest dir:" + destDir;
			res += "\n\t\tback-up dir:" + backupDir;
			return res;
		}
	}
}
