/*
 * Represents one item of an extracted mod: a file, or a directory when no original file is given.
 * The constructor maps the item from the extraction folder onto the destination and backup folders
 * by its relative path. Subclasses implement Deploy, Undeploy and GetStatus on those paths. Sha1
 * is taken from the target path with the same SHA1Helper call that RawFile and RawDirectory use
 * for the Operation they return, so Mod can find a logged operation again by component.
 */
using System.IO;
using ElriVel.model;
using ElriVel.utils;

namespace ElriVel
{
	public abstract class Component
	{
		protected string backupDir;
		protected string destDir;
		
		// Original folder
		protected string origDir;
		// Computed
		// Destination File (with path)
		protected string destFile;
		// Original file (with path)
		protected string origFile;
		// Backup file
		protected string backupFile;
		// relative path between orig & dest
		protected string relPath;

		protected Operation operation;
		
		protected string sha1;
		
		public string BackupDir {
			get {
				return backupDir;
			}
		}
		
		public string DestDir {
			get {
				return destDir;
			}
		}
		
		public string OrigDir {
			get {
				return origDir;
			}
		}
		
		public string DestFile {
			get {
				return destFile;
			}
		}
		
		public string OrigFile {
			get {
				return origFile;
			}
		}
		
		public string BackupFile {
			get {
				return backupFile;
			}
		}
		
		public string RelPath {
			get {
				return relPath;
			}
		}
		
		public Operation Operation {
			get {
				return operation;
			}
		}
		
		public string Sha1 {
			get {
				return sha1;
			}
		}
		
		public abstract Operation Deploy();
		public abstract void Undeploy(Operation operation);
		public abstract Status GetStatus();
		
		protected Component(string iOrigFile, string iOrigDir, string iDestDir, string iBackupDir)
		{
			origDir = iOrigDir;
			destDir = iDestDir;
			backupDir = iBackupDir;
			origFile = iOrigFile;
			// A null original file marks a directory component, which leaves relPath, destFile and
			// backupFile null.
			if (origFile != null)
			{
				// Requires origFile to start with origDir plus one separator, e.g.
				// "C:\x\mod\data\a.txt" under "C:\x\mod" gives "data\a.txt".
				relPath = iOrigFile.Substring(iOrigDir.Length + 1);
				destFile = Path.Combine(destDir, relPath);
				backupFile = Path.Combine(backupDir, relPath);
				sha1 = SHA1Helper.getStringSHA1(destFile);
			}
			else
			{
				sha1 = SHA1Helper.getStringSHA1(destDir);
			}
		}
		
		public string GetTarget()
		{
			if (destFile != null)
			{
				return destFile;
			}
			return destDir;
		}
		
		/// <summary>
		/// Predicts, before install, the same type that Deploy would record: replace or add for a
		/// file, confirm or add for a directory.
		/// </summary>
		public OperationType GetFutureOperationType()
		{
			OperationType res = OperationType.unknown;
			if (origFile != null)
			{
				if (File.Exists(destFile))
				{
					res = OperationType.replace;
				}
				else
				{
					res = OperationType.add;
				}
			}
			else
			{
				if (Directory.Exists(destDir))
				{
					res = OperationType.confirm;
				}
				else
				{
					res = OperationType.add;
				}
			}
			return res;
		}
	}
}
