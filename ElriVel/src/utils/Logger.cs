/*
 * Writes level-tagged lines such as [WARN] msg to a file created, or emptied, at construction. The
 * StreamWriter buffers output; close flushes it and releases the file.
 */
using System.IO;

namespace ElriVel.utils
{
	/// <summary>
	/// Description of Logger.
	/// </summary>
	public class Logger
	{
		StreamWriter log;
		
		public Logger(string filePath)
		{
			log = File.CreateText(filePath);
		}
		
		public void info(string msg)
		{
			log.WriteLine("[INFO] " + msg);
		}
		
		public void warn(string msg)
		{
			log.WriteLine("[WARN] " + msg);
		}	
		
		public void error(string msg)
		{
			log.WriteLine("[ERROR] " + msg);
		}	
		
		public void fatal(string msg)
		{
			log.WriteLine("[FATAL] " + msg);
		}	
		
		public void close() {
			log.Close();
		}
	}
}
