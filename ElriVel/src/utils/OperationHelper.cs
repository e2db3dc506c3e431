/*
 * Maps each operation type to the one-character sign shown for it; regexp operations use ~,
 * replace uses #, and unknown or any unlisted value gets ?.
 */
using ElriVel.model;

namespace ElriVel.utils
{
	/// <summary>
	/// Class holding the sight for each operation
	/// </summary>
	public sealed class OperationHelper
	{
		private static OperationHelper instance = new OperationHelper();
		public static OperationHelper Instance {
			get { return instance; }
		}
		
		private OperationHelper()
		{
			
		}
		
		public static string SIGN_ADD = "+";
		public static string SIGN_REP = "#";
		public static string SIGN_MOD = "~";
		public static string SIGN_UKN = "?";
		public static string SIGN_COF = "!";
		
		public string GetSign(OperationType type) {
		
			 // The sign fields are read at call time, so reassigning one changes what later calls
			 // return.
			 switch(type) {
				case OperationType.add:
					return SIGN_ADD;
				case OperationType.regexp:
					return SIGN_MOD;
				case OperationType.replace:
					return SIGN_REP;
				case OperationType.confirm:
					return SIGN_COF;
				default:
					return SIGN_UKN;
			}
		}
	}
}
