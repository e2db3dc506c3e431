/*
 * Holds a mutable name and value; ToString returns only the name.
 */
namespace ElriVel.model
{
	public class ApplicationItem
	{
		private string name;
		private string value;
		
		public string Name {
			get {
				return name;
			}
			set {
				name = value;
			}
		}
		
		public string Value {
			get {
				return value;
			}
			set {
				this.value = value;
			}
		}
		
		public ApplicationItem(string name, string value)
		{
			this.Name = name;
			this.Value = value;
		}
		
		public override string ToString()
		{
			return name;
		}
	}
}
