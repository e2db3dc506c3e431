using ElriVel.model;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.IO;

namespace ElriVel.utils
{
	/// <summary>
	/// FileHelper
	/// </summary>
	public sealed class FileHelper
	{
		private static FileHelper instance = new FileHelper();
		public static FileHelper Instance {
			get { return instance; }
		}
		
		private FileHelper()
		{	
			
		}
		
		// check if from path or its parents there are new folders to create
		// correspond to check for creation of a SaveGames/{project} or Config/{project}
		//
		public string GetFirstNewFolder(string iDest) {
			
			// Returns "" when the folder exists, otherwise its topmost missing ancestor, e.g. with
			// "C:\a" existing, "C:\a\b\c" gives "C:\a\b".
			DirectoryInfo destPath = new DirectoryInfo(iDest);
			if(destPath.Exists) {
				return "";
			}
			else {						
				// identify the topmost folder that does not exist yet
				DirectoryInfo firstNewPath = destPath;
				// Climbs until an existing ancestor is found; if even the drive root is missing,
				// Parent becomes null and the loop throws.
				while(!destPath.Exists) {
					firstNewPath = destPath;
					destPath = destPath.Parent;			
				}
				return firstNewPath.FullName;						
			}
		}
		
		// copy files and folders from source to newly created target folder
		//
		public void CopyFilesRecursively(DirectoryInfo source, DirectoryInfo target)
    	{
	        // Subfolders are copied first, then files; CopyTo does not overwrite, so any file
	        // already in target throws.
	        foreach (DirectoryInfo dir in source.GetDirectories()) {
	            CopyFilesRecursively(dir, target.CreateSubdirectory(dir.Name));
	        }
	        foreach (FileInfo file in source.GetFiles()) {
	            file.CopyTo(Path.Combine(target.FullName, file.Name));
	        }
    	}
		
		public void Decompress(string source, string target) {
			using(ZipInputStream zipfile = new ZipInputStream(File.OpenRead(source)))	{
				ZipEntry theEntry;
				while ((theEntry = zipfile.GetNextEntry()) != null) {
					// Every entry goes through GetPathInside, so a name with ".." or an absolute
					// path landing outside target throws IOException before that entry is written.
					string entryPath = GetPathInside(target, theEntry.Name);
					string directoryName = Path.GetDirectoryName(entryPath);
					string fileName = Path.GetFileName(theEntry.Name);
					
					// create directory
					if (directoryName.Length > 0)
					{
						Directory.CreateDirectory(directoryName);
					}
					
					// An entry whose name ends with a separator is a folder, so only its directory
					// is created.
					if (fileName != String.Empty)
					{
						using (FileStream streamWriter = File.Create(entryPath))
						{
							int size = 2048;
							byte[] data = new byte[2048];
							while (true)
							{
								size = zipfile.Read(data, 0, data.Length);
								if (size > 0)
								{
									streamWriter.Write(data, 0, size);
								}
								else
								{
									break;
								}
							}
						}
					}

				}

			}
		}
		
		// zip the content of the source folder, subfolders and empty folders included
		//
		public void Compress(string source, string target) {
			FastZip zip = new FastZip();
			zip.CreateEmptyDirectories = true;
			zip.CreateZip(target, source, true, null);
		}
		
		// resolve an archive entry name below the target folder
		//
		private static string GetPathInside(string baseDir, string entryName) {
			// An empty base means the current directory; the trailing separator stops a sibling
			// such as "C:\target2" from passing the prefix check for "C:\target".
			string root = Path.GetFullPath(baseDir.Length == 0 ? "." : baseDir);
			if (!root.EndsWith(Path.DirectorySeparatorChar.ToString())) {
				root += Path.DirectorySeparatorChar;
			}
			string fullPath = Path.GetFullPath(Path.Combine(root, entryName));
			// Case is ignored, as Windows paths are.
			if (!fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase)) {
				throw new IOException("Archive entry is outside of the target folder: " + entryName);
			}
			return fullPath;
		}
	}
}
