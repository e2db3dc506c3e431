/*
 * Exception for component failures, with the usual constructors, including the one used for
 * serialization.
 */
using System;
using System.Runtime.Serialization;

namespace ElriVel
{
	public class ComponentException : Exception
	{
		public ComponentException()
		{
		}
		
		public ComponentException(string message) : base(message)
		{
		}
		
		public ComponentException(string message, Exception innerException) : base(message, innerException)
		{
		}
		
		protected ComponentException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
