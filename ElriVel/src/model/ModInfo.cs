/*
 * Mod metadata that Mod.Unzip reads from .metadata\info.txt with Json.NET. Each getter except Name
 * returns "unknown" when its field is null.
 */
using System;
using Newtonsoft.Json;

namespace ElriVel.model
{
	public class ModInfo
	{
		private string author;
		private string organization;
		private string application;
		private string name;
		private string version;
		private string updateUrl;
		private string file;
		
		public string Author {
			get {
				if (author != null)
				{
					return author;
				}
				return "unknown";
			}
			set {
				author = value;
			}
		}
		
		public string Organization {
			get {
				if (organization != null)
				{
					return organization;
				}
				return "unknown";
			}
			set {
				organization = value;
			}
		}
		
		public string Application {
			get {
				if (application != null)
				{
					return application;
				}
				return "unknown";
			}
			set {
				application = value;
			}
		}
		
		/// <summary>
		/// Unlike the other properties, Name has no fallback and may be null.
		/// </summary>
		public string Name {
			get {
				return name;
			}
			set {
				name = value;
			}
		}
		
		public string Version {
			get {
				if (version != null)
				{
					return version;
				}
				return "unknown";
			}
			set {
				version = value;
			}
		}
		
		public string UpdateUrl {
			get {
				if (updateUrl != null)
				{
					return updateUrl;
				}
				return "unknown";
			}
			set {
				updateUrl = value;
			}
		}
		
		/// <summary>
		/// With no parameterless constructor, Json.NET calls this one, matching a JSON "file"
		/// property to the parameter or passing null, and then fills the setters.
		/// </summary>
		public ModInfo(string file)
		{
			this.file = file;
		}
		
	}
}
