/*
 * Empty class with only a parameterless constructor and no state.
 */
namespace ElriVel.model
{
	public class Regexp
	{
		public Regexp()
		{
		}
	}
}
