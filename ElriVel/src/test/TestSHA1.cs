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
		private string tmpDir = Path.Combine(Path.GetTempPath(), "tmp4test");
		private Mod mod = null;
		private ApplicationTarget game = null;
				
		[Test()]
		public void TestSHA1Hash()
		{
			// A file's hash is 40 uppercase hex digits of its content.
			File.WriteAllText(Path.Combine(tmpDir, "testLua.lua"), "abc");
			Assert.AreEqual("A9993E364706816ABA3E25717850C26C9CD0D89D", SHA1Helper.getFileSHA1(Path.Combine(tmpDir, "testLua.lua")));
			// The archive's hash keys the mod.
			Assert.AreEqual(SHA1Helper.getFileSHA1(Path.Combine(tmpDir, "archive1.zip")), mod.GetSHA1());
			// A string is hashed as its UTF-16 code units, as the registry keys were made.
			Assert.AreEqual("9F04F41A848514162050E3D68C1A7ABB441DC2B5", SHA1Helper.getStringSHA1("abc"));
			// The file is rewritten between the two hash calls to show the digest follows the
			// content; the second value differs on each run because it holds the current time.
			TextWriter tw3 = new StreamWriter(Path.Combine(tmpDir, "testLua.lua"));
			tw3.WriteLine(DateTime.Now);
			tw3.Close();
			
			Assert.AreNotEqual("A9993E364706816ABA3E25717850C26C9CD0D89D", SHA1Helper.getFileSHA1(Path.Combine(tmpDir, "testLua.lua")));
		}
		
		// test initialization
		//
		[OneTimeSetUp]
		public void Init()
		{
			// cleanup
			//
			if(Directory.Exists(tmpDir)) {
				// Recursive delete so each fixture run starts from an empty folder.
				Directory.Delete(tmpDir, true);
			}
			
			// prepare temp installDir
			Directory.CreateDirectory(tmpDir);
			Directory.CreateDirectory(Path.Combine(tmpDir, "game1"));
			
			// configure test objects
			//
			this.game = new ApplicationTarget(Path.Combine(tmpDir, "game1"));			
			
			// make initial test files
			//
			TestSupport.MakeArchive(Path.Combine(tmpDir, "archive1.zip"), "file.txt=content");
						
			// create objects				
			//
			this.mod = new Mod(Path.Combine(tmpDir, "archive1.zip"), this.game);
		}
		
		[OneTimeTearDown]
		public void Dispose()
		{
			Directory.Delete(tmpDir, true);
		}
	}
}
