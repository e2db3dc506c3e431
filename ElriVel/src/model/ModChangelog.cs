/*
 * Holds a Hashtable of lines, created empty; the class has no member that reads or fills it.
 */
using System.Collections;

namespace ElriVel.model
{
	public class ModChangelog
	{
		private Hashtable lines;
		
		public ModChangelog()
		{
			lines = new Hashtable();
		}
	}
	
}
