/*
 * Records one deploy step in a form that Json.NET can write to and read from the mod's log.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ElriVel.model
{
	public class Operation
	{	
		private OperationType type = OperationType.unknown;
		private string path;
		/// <summary>
		/// The key that matches the Component.Sha1 of the component that produced it.
		/// </summary>
		private string sha1;
		/// <summary>
		/// Folder that Undeploy deletes; empty when nothing was created, and null for a confirmed
		/// directory.
		/// </summary>
		private string misc;
		
		public OperationType Type {
			get {
				return type;
			}
			set {
				type = value;
			}
		}
		
		public string Path {
			get {
				return path;
			}
			set {
				path = value;
			}
		}
		
		public string Sha1 {
			get {
				return sha1;
			}
			set {
				sha1 = value;
			}
		}
		
		public string Misc {
			get {
				return misc;
			}
			set {
				misc = value;
			}
		}
		
		/// <summary>
		/// Lets Json.NET build an instance while reading the log.
		/// </summary>
		public Operation()
		{
		}
		
		public Operation(OperationType iType, string iPath, string iMisc, string iSha1)
		{
			type = iType;
			path = iPath;
			misc = iMisc;
			sha1 = iSha1;
		}
		
		public string GetJSON()
		{
			return JsonConvert.SerializeObject(this);
		}
		
		public void ParseJSON()
		{
		}
	}
}
