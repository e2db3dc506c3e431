/*
 * Turns paths found in an unpacked mod into components that know where each item goes in the
 * target application's install folder and where its backup copy lives. The application and the
 * backup folder are fixed at construction and shared by every component built.
 */
using System;
using System.IO;
using System.Resources;
using Microsoft.Win32;

using ICSharpCode.SharpZipLib.Zip;
using ElriVel.model;

namespace ElriVel.utils
{
	public class ComponentFactory
	{
		private ApplicationTarget game = null;
		private string backupDir = null;
		
		public ComponentFactory(ApplicationTarget iGame, string backupDir) {
			this.game = iGame;
			this.backupDir = backupDir;
		}
	
		public Component BuildFileComponent(string filePath, string rootDir) {
			// Files with the .pridaTec extension get no component and callers receive null; the
			// extension check is case-sensitive.
			if(new FileInfo(filePath).Extension.Equals(".pridaTec")) {
				return null;
			}
			else {
				return new RawFile(filePath, rootDir, game.GetInstallDir(), GetBackupFolder());
			}
		}
		
		public Component BuildDirectoryComponent(string path, string rootDir) {
			// Strips rootDir and the separator after it: rootDir C:\m with path C:\m\a\b gives
			// a\b, which is then joined to the install and backup folders; a path equal to rootDir
			// makes Substring throw.
			string relPath = path.Substring((rootDir.Length) + 1);
			return new RawDirectory(
			    path, 
			    System.IO.Path.Combine(game.GetInstallDir(), relPath),
			    System.IO.Path.Combine(GetBackupFolder(), relPath)
			    );
					
		}
		
		private string GetBackupFolder() {
			return backupDir;
		}
	}
}
