using System;

namespace ElriVel.model
{
	public class ApplicationVersion
	{
		private string version;
		
		public string Version {
			get {
				return version;
			}
			set {
				version = value;
			}
		}		
		
		public ApplicationVersion()
		{
		}
		
		/// <summary>
		/// True only when the two version strings are equal; there is no ordering comparison.
		/// </summary>
		public bool isNewer(string iVersion)
		{
			bool result = false;
			if (this.Version == iVersion)
			{
				result = true;
			}
			return result;
		}
	}
}
