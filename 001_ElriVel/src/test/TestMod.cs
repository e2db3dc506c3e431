using System;
using System.IO;

using ElriVel.utils;
using NUnit.Framework;
using ElriVel.model;

namespace ElriVel.test
{
	[TestFixture]
	public class TestMod
	{
		private Mod mod;
		private ApplicationTarget game;
		private string tmpDir = @"C:\tmp4test";
		
		[Test]
		public void TestUnzipMethod()
		{
			// Unzip has to run before Install to fill the component list; Install moves files into
			// game1.
			mod.Unzip();
			Console.WriteLine(mod);
			mod.Install();
		}
		
		[TestFixtureSetUp]
		public void Init()
		{
			if (Directory.Exists(tmpDir))
			{
				Directory.Delete(tmpDir, true);
			}
			Directory.CreateDirectory(tmpDir);
			Directory.CreateDirectory(Path.Combine(tmpDir, "game1"));
			game = new ApplicationTarget(Path.Combine(tmpDir, "game1"));
			// The source archive path is fixed on one machine.
			File.Copy(@"D:\Userfiles\qualalio\Documents\SharpDevelop Projects\ElriVel\ElriVel\ElriVel\test\archive1.zip", Path.Combine(tmpDir, "archive1.zip"));
			mod = new Mod(Path.Combine(tmpDir, "archive1.zip"), game);
		}
		
		[TestFixtureTearDown]
		public void Dispose()
		{
			// Cleaning done at unzip (clean old directory if necessary)
		}
	}
}
