/*
 * Computes SHA1 digests of a file's bytes or of a string and returns each as 40 uppercase hex
 * characters, writing the input and the result to the console.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace ElriVel.utils
{
	/// <summary>
	/// Description of SHA1Helper.
	/// </summary>
	public class SHA1Helper
	{
		public SHA1Helper()
		{		 
			
		}
		
		// sha1 methods
			public static string getFileSHA1(string file)
		{
			Console.WriteLine("\t\tSHA1 for " + file);
			string result = null;
			using (FileStream stream = File.OpenRead(file)) 
			{
		        SHA1Managed sha1 = new SHA1Managed();
		        byte[] checksum = sha1.ComputeHash(stream);
		        // BitConverter gives pairs joined by dashes, like A9-99; removing the dashes
		        // leaves the bare hex string.
		        result = BitConverter
		                    .ToString(checksum)
		                    .Replace("-", string.Empty);
		        stream.Close();
		    }	
			Console.WriteLine("\t\tSHA1 val= " + result);
		    return result;
		}		

		public static string getStringSHA1(string value)
		{
			Console.WriteLine("\t\tSHA1 for " + value);
			string result = null;
		    SHA1Managed sha1 = new SHA1Managed();					
			// Two bytes per char: BlockCopy copies the UTF-16 code units in memory order, so "ab"
			// is hashed as 4 bytes, not 2.
			byte[] byteValue = new byte[ value.Length * 2];		
			Buffer.BlockCopy(value.ToCharArray(), 0, byteValue, 0, byteValue.Length);
			
	        byte[] checksum = sha1.ComputeHash(byteValue);
	        result = BitConverter
	                    .ToString(checksum)
	                    .Replace("-", string.Empty);
			Console.WriteLine("\t\tSHA1 val= " + result);
	     
		    return result;
		}
	}
}
