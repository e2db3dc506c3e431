/*
 * Manages one mod archive for one application target. The archive's content hash, with the
 * target's hash, keys the temp extraction folder, the backup folder, the log file and the
 * installed-mods record. Unzip must run first: it fills the component list that Install, Uninstall
 * and the status methods walk. Install deploys each component and writes the returned operations
 * as a JSON log. GetOperations reads that log into a dictionary keyed by component Sha1, which
 * Uninstall and GetComponentDetails look up. Status is cached in curStatus and set directly by
 * Install and Uninstall.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using ElriVel.utils;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft;
using Newtonsoft.Json;
namespace ElriVel.model
{
	public class Mod
	{
		/// <summary>
		/// Filled only by Unzip; stays empty before it.
		/// </summary>
		private List<Component> components;
		private Status curStatus;
		private ModInfo info;
		private string description;
		private string changelog;
		private string archiveFile;
		private string extractedDir;
		private ApplicationTarget applicationTarget;
		private string sha1;
		private ComponentFactory factory;
		protected string logFile;
		
		/// <summary>
		/// Null until GetOperations finds a log; keyed by Operation.Sha1, which matches
		/// Component.Sha1.
		/// </summary>
		protected Dictionary<string, Operation> operations;
		
		public ModInfo Info {
			get {
				return info;
			}
		}
		
		public string Description {
			get {
				return description;
			}
		}
		
		public string Changelog {
			get {
				return changelog;
			}
		}
		
		public string ArchiveFile {
			get {
				return archiveFile;
			}
		}
		
		public string LogFile {
			get {
				return logFile;
			}
		}
		
		public Dictionary<string, Operation> Operations {
			get {
				return operations;
			}
		}
		
		/// <summary>
		/// GetSHA1 hashes the archive file here, so the file must exist when the Mod is built.
		/// </summary>
		public Mod(string iArchiveFile, ApplicationTarget iGame)
		{
			archiveFile = iArchiveFile;
			applicationTarget = iGame;
			components = new List<Component>();
			factory = new ComponentFactory(applicationTarget, ModHelper.Instance.GetBackupDir(applicationTarget.GetSHA1(), GetSHA1()));
			logFile = ModHelper.Instance.GetLogFile(applicationTarget.GetSHA1(), GetSHA1());
		}
		
		public void Unzip()
		{
			extractedDir = Path.Combine(Path.GetTempPath(), applicationTarget.GetSHA1(), GetSHA1());
			// Assumes the archive holds a top folder named after the archive, e.g. "Foo.zip"
			// extracts to "<temp>\<target hash>\<mod hash>\Foo".
			string outFolder = Path.Combine(extractedDir, Path.GetFileNameWithoutExtension(archiveFile));
			
			if (Directory.Exists(outFolder))
			{
				// Removes an earlier extraction so stale files do not become components.
				Directory.Delete(outFolder, true);
			}
			
			Console.WriteLine("unzipping file '" + archiveFile + "' to tmp folder: '" + extractedDir + "'");
			FileHelper.Instance.Decompress(archiveFile, extractedDir);
			GetComponents(outFolder);
			
			// After components are fetched, try to get informations
			if (File.Exists(Path.Combine(outFolder, ".metadata\\changelog.txt")))
			{
				// Stores the path to the text, not its contents; the same holds for the
				// description.
				changelog = Path.Combine(outFolder, ".metadata\\changelog.txt");
			}
			if (File.Exists(Path.Combine(outFolder, ".metadata\\description.txt")))
			{
				description = Path.Combine(outFolder, ".metadata\\description.txt");
			}
			if (File.Exists(Path.Combine(outFolder, ".metadata\\info.txt")))
			{
				try
				{
					info = (ModInfo) JsonConvert.DeserializeObject(File.ReadAllText(Path.Combine(outFolder, ".metadata\\info.txt")), typeof(ModInfo));
				}
				catch (Exception)
				{
					// Unreadable JSON leaves Info null, as does a missing info.txt.
					info = null;
				}
			}
		}
		/// <summary>
		/// Every file becomes a component, except a .pridaTec file, which gets none. A folder with no
		/// files and no subfolders becomes a directory component so it is created too. Anything under
		/// .metadata is skipped.
		/// </summary>
		private void GetComponents(string directory)
		{
			bool hasFile = false;
			bool hasFolder = false;
			foreach (string file in Directory.GetFiles(directory))
			{
				hasFile = true;
				// The root folder is passed as the original folder, so each component's relative
				// path starts below it; a null result adds nothing but still counts as a file.
				Component comp = factory.BuildFileComponent(file, Path.Combine(extractedDir, Path.GetFileNameWithoutExtension(archiveFile)));
				if (comp != null)
				{
					components.Add(comp);
				}
			}
			foreach (string iDirectory in Directory.GetDirectories(directory))
			{
				// Set even for .metadata, so a folder holding only .metadata gets no directory
				// component.
				hasFolder = true;
				if(new DirectoryInfo(iDirectory).Name != ".metadata")
				{
					GetComponents(iDirectory);
				}
			}
			if (!hasFile && !hasFolder)
			{
				components.Add(factory.BuildDirectoryComponent(directory, Path.Combine(extractedDir, Path.GetFileNameWithoutExtension(archiveFile))));
			}
		}
		
		/// <summary>
		/// Keeps the greatest Status by enum order among the components, starting from the current
		/// value.
		/// </summary>
		private Status ComputeGlobalStatusFromComponents()
		{
			if (ModHelper.Instance.IsModInstalledToApplication(applicationTarget.GetSHA1(), this.sha1))
			{
				foreach (Component comp in components)
				{
					if (comp.GetStatus() > curStatus)
					{
						curStatus = comp.GetStatus();
					}
				}
			}
			else
			{
				curStatus = Status.uninstalled;
			}
			return curStatus;
		}
		
		public void Install()
		{
			ArrayList log = new ArrayList();
			if (!Directory.Exists(ModHelper.Instance.GetBackupDir(applicationTarget.GetSHA1(), GetSHA1())))
			{
				Directory.CreateDirectory(ModHelper.Instance.GetBackupDir(applicationTarget.GetSHA1(), GetSHA1()));
			}
			foreach (Component comp in components)
			{
				// An exception from Deploy leaves earlier components deployed with no log written.
				log.Add(comp.Deploy());
			}
			// serialize log
			JsonSerializerSettings settings = new JsonSerializerSettings();
			settings.Converters.Add(new Newtonsoft.Json.Converters.StringEnumConverter());
			// The ArrayList is written as List<Operation>, with enum types as names, which is the
			// shape GetOperations reads back.
			string res = JsonConvert.SerializeObject(log, typeof(List<Operation>), settings);
			File.WriteAllText(ModHelper.Instance.GetLogFile(applicationTarget.GetSHA1(), GetSHA1()), res);
			// The new log is read again by the next GetOperations.
			operations = null;
			curStatus = Status.installed;
			ModHelper.Instance.AddModToApplication(applicationTarget.GetSHA1(), this.sha1);
		}
		
		/// <summary>
		/// Needs GetOperations to have loaded the log with an entry for every component's Sha1;
		/// otherwise the lookup throws.
		/// </summary>
		public void Uninstall()
		{
			foreach (Component comp in components)
			{
				comp.Undeploy(operations[comp.Sha1]);
			}
			ModHelper.Instance.GetBackupDir(applicationTarget.GetSHA1(), this.GetSHA1());
			if (Directory.Exists(ModHelper.Instance.GetModInstallDir(applicationTarget.GetSHA1(), GetSHA1())))
			{
				Directory.Delete(ModHelper.Instance.GetModInstallDir(applicationTarget.GetSHA1(), GetSHA1()), true);
			}
			curStatus = Status.uninstalled;
			ModHelper.Instance.DeleteModToApplication(applicationTarget.GetSHA1(), this.sha1);
		}
		
		public Status GetStatus()
		{
			if (curStatus == Status.unknown)
			{
				curStatus = ComputeGlobalStatusFromComponents();
				
			}
			return curStatus;
		}
		
		public override string ToString()
		{
			string res = "MOD: ";
			res += "\n\t- " + applicationTarget;
			res += "\n\t- Status: " + curStatus;
			res += "\n\t- ExtractedDir: " + extractedDir;
			res += "\n\t- " + components.Count + " Components:";
			foreach (Component comp in components)
			{
				res += "\n\t\t* " + comp;
			}
			return res;
		}
		
		public string GetSHA1()
		{
			if (sha1 == null)
			{
				sha1 = SHA1Helper.getFileSHA1(archiveFile);
			}
			return sha1;
		}
		
		/// <summary>
		/// Maps each target path to a sign and a status. Before install the sign is predicted;
		/// after install it comes from the log, or SIGN_UKN when there is no entry. The method
		/// reads curStatus directly, so a status not yet computed takes the installed branch.
		/// </summary>
		public Dictionary<string, string[]> GetComponentDetails()
		{
			Dictionary<string, string[]> res = new Dictionary<string, string[]>();
			GetOperations();
			
			if (curStatus == Status.uninstalled)
			{
				foreach (Component comp in components)
				{
					string[] status = {OperationHelper.Instance.GetSign(comp.GetFutureOperationType()), Status.uninstalled.ToString()};
					res.Add(comp.GetTarget(), status);
				}
			}
			else
			{
				foreach (Component comp in components)
				{
					string[] status = {"", comp.GetStatus().ToString()};
					if (operations != null && operations.ContainsKey(comp.Sha1))
					{
						Operation operation = operations[comp.Sha1];
						status[0] = OperationHelper.Instance.GetSign(operation.Type);
					}
					else
					{
						status[0] = OperationHelper.SIGN_UKN;
					}
					res.Add(comp.GetTarget(), status);
				}
			}
			
			return res;
		}
		
		public void GetOperations()
		{
			// Loaded once after each Install, which drops the dictionary.
			if (operations == null && logFile != null && File.Exists(logFile))
			{
				operations = new Dictionary<string, Operation>();
				List<Operation> jlog = (List<Operation>) JsonConvert.DeserializeObject(File.ReadAllText(logFile), typeof(List<Operation>));
				foreach (Operation op in jlog)
				{
					// Dictionary.Add throws when two log entries share a Sha1.
					operations.Add(op.Sha1, op);
				}
			}
		}
		
		public Dictionary<string, string> GetComponentSha1()
		{
			Dictionary<string, string> res = new Dictionary<string, string>();
			GetOperations();
			foreach (Component comp in components)
			{
				res.Add(comp.Sha1, comp.GetTarget());
			}
			return res;
		}
	}
}
