using System;
using System.IO;
using ElriVel.model;
using ElriVel.utils;

using NUnit.Framework;

namespace ElriVel.test
{
	[TestFixture]
	public class TestSHA1
	{
		// variables de test
		//
		private string tmpDir = "C:\\tmp4test";
		private Mod mod = null;
		private ApplicationTarget game = null;
				
		[Test()]
		public void TestSHA1Hash()
		{
			// Prints hashes only and asserts nothing, so this test passes whenever every listed
			// file exists and can be read.
			Console.WriteLine(SHA1Helper.getFileSHA1("D:\\Userfiles\\qualalio\\Documents\\SharpDevelop Projects\\ElriVel\\ElriVel\\ElriVel\\test\\archive1.zip"));
			
			Console.WriteLine(SHA1Helper.getFileSHA1("D:\\Userfiles\\qualalio\\Documents\\confluence_migration_action_plan.docx"));
			Console.WriteLine(SHA1Helper.getFileSHA1("D:\\Userfiles\\qualalio\\Documents\\G8te_36x36_logo.xcf"));
			Console.WriteLine(SHA1Helper.getFileSHA1("D:\\Userfiles\\qualalio\\Documents\\global picture.png"));
			Console.WriteLine(SHA1Helper.getFileSHA1("D:\\Userfiles\\qualalio\\Documents\\temp\\stats_on_ctp_tools.sql"));
			Console.WriteLine(SHA1Helper.getFileSHA1("D:\\Userfiles\\qualalio\\Documents\\stats_on_ctp_tools.sql"));
			
			Console.WriteLine(SHA1Helper.getFileSHA1("D:\\Userfiles\\qualalio\\Documents\\testLua.lua"));
			// The file is rewritten between the two hash calls to show the digest follows the
			// content; the second value differs on each run because it holds the current time.
			TextWriter tw3 = new StreamWriter("D:\\Userfiles\\qualalio\\Documents\\testLua.lua");
			tw3.WriteLine(DateTime.Now);
			tw3.Close();
			
			Console.WriteLine(SHA1Helper.getFileSHA1("D:\\Userfiles\\qualalio\\Documents\\testLua.lua"));
		}
		
		// test initialization
		//
		[TestFixtureSetUp]
		public void Init()
		{
			// cleanup
			//
			if(Directory.Exists(tmpDir)) {
				// Recursive delete so each fixture run starts from an empty folder; File.Copy
				// below throws if the archive is already there.
				Directory.Delete(tmpDir, true);
			}
			
			// prepare temp installDir
			Directory.CreateDirectory(tmpDir);
			Directory.CreateDirectory(Path.Combine(tmpDir, "game1"));
			
			// configure test objects
			//
			this.game = new ApplicationTarget(Path.Combine(tmpDir, "game1"));			
			
			// copy initial test files
			//
			File.Copy("D:\\Userfiles\\qualalio\\Documents\\SharpDevelop Projects\\ElriVel\\ElriVel\\ElriVel\\test\\archive1.zip", Path.Combine(tmpDir, "archive1.zip"));
						
			// create objects				
			//
			this.mod = new Mod(Path.Combine(tmpDir, "archive1.zip"), this.game);
		}
		
		[TestFixtureTearDown]
		public void Dispose()
		{
		}
	}
}
