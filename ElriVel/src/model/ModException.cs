/*
 * Exception that carries the Mod it concerns. Mod is null when built from a message and inner
 * exception or from serialization data.
 */
using System;
using System.Runtime.Serialization;
using ElriVel.model;

namespace ElriVel.model
{
	public class ModException : Exception
	{
		private Mod mod;

		public Mod Mod {
			get {
				return mod;
			}
		}

		public ModException(Mod mod)
		{
			this.mod = mod;
		}
		
		public ModException(string message, Mod mod) : base(message)
		{
			this.mod = mod;
		}
		
		public ModException(string message, Exception innerException) : base(message, innerException)
		{
		}
		
		protected ModException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
