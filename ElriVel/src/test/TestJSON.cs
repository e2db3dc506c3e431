/*
 * Checks the JSON shape of the models: a ModInfo round trip, an Operation read in the form Install
 * logs it, and a ModInfo read from an info.txt file. Fields left out of the JSON come back as
 * "unknown".
 */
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
			// The path only feeds the constructor; Name and Version are set afterwards, and Author
			// keeps its default.
			ModInfo mod = new ModInfo(@"C:\Users\brivera\Documents\SharpDevelop Projects\ElriVel\ElriVel\ElriVel\test\info.txt");
			mod.Name = "Alpha";
			mod.Version = "1.2";
			string json = Newtonsoft.Json.JsonConvert.SerializeObject(mod);
			Console.WriteLine(json);
			// ModInfo has only a one-string constructor, so deserialization goes through it.
			ModInfo o = (ModInfo)Newtonsoft.Json.JsonConvert.DeserializeObject(json, typeof(ModInfo));
			Console.WriteLine(o.ToString());
			Assert.AreEqual("Alpha", o.Name);
			Assert.AreEqual("1.2", o.Version);
			Assert.AreEqual("unknown", o.Author);
		}
		
		[Test]
		public void TestUnserialization()
		{
			// Enum names in JSON match what Install writes with StringEnumConverter.
			string json = "{\"Type\":\"replace\",\"Path\":\"C:\\\\DummyApplication\\\\additionalFile.lua\",\"Sha1\":\"ED2A615600FBDB47EA374D97ED13285BCAFF7309\",\"Misc\":\"\"}";
			// Four backslashes in the C# literal become two in the JSON text and one in the parsed
			// Path, hence the single backslashes in the verbatim string below.
			Operation o = (Operation)Newtonsoft.Json.JsonConvert.DeserializeObject(json, typeof(Operation));
			Console.WriteLine(o.ToString());
			Assert.AreEqual(OperationType.replace, o.Type);
			Assert.AreEqual(@"C:\DummyApplication\additionalFile.lua", o.Path);
			Assert.AreEqual("ED2A615600FBDB47EA374D97ED13285BCAFF7309", o.Sha1);
			// An empty Misc comes back empty rather than null, which matters because Undeploy
			// reads Misc.Length.
			Assert.AreEqual("", o.Misc);
		}
		
		[Test]
		public void TestUnserializationFromInfo()
		{
			// An info.txt as a mod archive holds it; missing fields read as "unknown".
			string file = Path.Combine(TestSupport.NewTempDir(), "info.txt");
			File.WriteAllText(file, "{\"Name\": \"Alpha\", \"Version\": \"1.2\", \"Author\": \"Ann\"}");
			string content = File.ReadAllText(file);
			ModInfo mod = (ModInfo)Newtonsoft.Json.JsonConvert.DeserializeObject(content, typeof(ModInfo));
			Assert.AreEqual("Alpha", mod.Name);
			Assert.AreEqual("Ann", mod.Author);
			Assert.AreEqual("unknown", mod.Organization);
		}
	}
}
