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
		/// True when this version is higher than iVersion; a missing or unreadable version is not
		/// newer.
		/// </summary>
		public bool isNewer(string iVersion)
		{
			bool result = false;
			System.Version available;
			System.Version given;
			if (System.Version.TryParse(this.Version, out available) && System.Version.TryParse(iVersion, out given))
			{
				result = available > given;
			}
			return result;
		}
	}
}
