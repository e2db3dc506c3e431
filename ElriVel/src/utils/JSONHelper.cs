/*
 * Provides one shared instance whose parseVersion turns a JSON string into an ApplicationVersion
 * with Newtonsoft.Json.
 */
using Newtonsoft.Json;
using ElriVel.model;

namespace ElriVel.utils
{
	/// <summary>
	/// JSONHelper
	/// methods to handle JSON
	/// </summary>
	public sealed class JSONHelper
	{
		private static JSONHelper instance = new JSONHelper();
		public static JSONHelper Instance {
			get { return instance; }
		}
		
		private JSONHelper()
		{
			
		}
		
		public ApplicationVersion parseVersion(string str) {
			return (ApplicationVersion)JsonConvert.DeserializeObject(str, typeof(ApplicationVersion));
		}
	}
}
