using System;
using System.IO;
using NUnit.Framework;
using ElriVel.model;

namespace ElriVel.test
{
	[TestFixture]
	public class TestJSON
	{
		[Test]
		public void TestSerialization()
		{
			ModInfo mod = new ModInfo(@"C:\Users\brivera\Documents\SharpDevelop Projects\ElriVel\ElriVel\ElriVel\test\info.txt");
			string json = Newtonsoft.Json.JsonConvert.SerializeObject(mod);
			Console.WriteLine(json);
			// ModInfo has only a one-string constructor, so deserialization goes through it.
			ModInfo o = (ModInfo)Newtonsoft.Json.JsonConvert.DeserializeObject(json, typeof(ModInfo));
			Console.WriteLine(o.ToString());
		}
		
		[Test]
		public void TestUnserialization()
		{
			// Enum names in JSON match what Install writes with StringEnumConverter.
			string json = "{\"Type\":\"replace\",\"Path\":\"C:\\\\DummyApplication\\\\additionalFile.lua\",\"Sha1\":\"ED2A615600FBDB47EA374D97ED13285BCAFF7309\",\"Misc\":\"\"}";
			Operation o = (Operation)Newtonsoft.Json.JsonConvert.DeserializeObject(json, typeof(Operation));
			Console.WriteLine(o.ToString());
		}
		
		[Test]
		public void TestUnserializationFromInfo()
		{
			// Reads a file at a fixed path on one machine.
			string file = @"C:\Users\brivera\Documents\SharpDevelop Projects\ElriVel\ElriVel\ElriVel\test\info.txt";
			string content = File.ReadAllText(file);
			ModInfo mod = (ModInfo)Newtonsoft.Json.JsonConvert.DeserializeObject(content, typeof(ModInfo));
		}
	}
}
