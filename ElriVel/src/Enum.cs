/*
 * Lists the states a mod can be in and the kinds of file operation.
 */
namespace ElriVel
{
 	public enum Status {
		unknown,
		uninstalled,
		installed,
		repairable,
		broken,
		notCompatible
	}
}

namespace ElriVel.model
{
	public enum OperationType {
		add,
		replace,
		regexp,
		confirm,
		unknown
	}	
}
