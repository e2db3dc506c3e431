using System;
using System.IO;

using Microsoft.Win32;
using NUnit.Framework;
using ElriVel.model;


namespace ElriVel.test
{
	[TestFixture]
	public class TestGame
	{
		private ApplicationTarget game;
		/// <summary>
		/// The path length gives a known length: 93 characters including the final separator, plus
		/// "game1" for 98. Truncation works on the string alone, so the path need not exist.
		/// </summary>
		private string tmpDir = @"C:\tmp4test\01234567890123456789012345678901234567890123456789012345678901324567890123456789\";
		
		[Test]
		public void TestToString()
		{
			Console.WriteLine(game);
			Assert.AreEqual("Game: " + tmpDir + "game1", game.ToString());
		}
		
		[Test]
		public void TestTruncatedInstallDir()
		{
			game.GetTruncatedInstallDir(30);
			Console.WriteLine("Truncated to 30 direcory: '" + game.GetTruncatedInstallDir(30) + "'");
			// With max 30 the tail starts at 98-30+6=74, leaving "324567890123456789\game1" after
			// "C:\...".
			Assert.AreEqual(@"C:\...324567890123456789\game1", game.GetTruncatedInstallDir(30));
			Assert.AreEqual(30, game.GetTruncatedInstallDir(30).Length);
			// 98 is the whole length, so nothing is cut.
			Assert.AreEqual(@"C:\tmp4test\01234567890123456789012345678901234567890123456789012345678901324567890123456789\game1", game.GetTruncatedInstallDir(98));
			Assert.AreEqual(98, game.GetTruncatedInstallDir(98).Length);
			Assert.AreEqual(@"C:\...test\01234567890123456789012345678901234567890123456789012345678901324567890123456789\game1", game.GetTruncatedInstallDir(97));
			Assert.AreEqual(97, game.GetTruncatedInstallDir(97).Length);
			Assert.AreEqual(@"C:\...est\01234567890123456789012345678901234567890123456789012345678901324567890123456789\game1", game.GetTruncatedInstallDir(96));
			Assert.AreEqual(96, game.GetTruncatedInstallDir(96).Length);
			Assert.AreEqual(@"C:\...st\01234567890123456789012345678901234567890123456789012345678901324567890123456789\game1", game.GetTruncatedInstallDir(95));
			Assert.AreEqual(95, game.GetTruncatedInstallDir(95).Length);
			Assert.AreEqual(@"C:\...t\01234567890123456789012345678901234567890123456789012345678901324567890123456789\game1", game.GetTruncatedInstallDir(94));
			Assert.AreEqual(94, game.GetTruncatedInstallDir(94).Length);
		}

		
		[OneTimeSetUp]
		public void Init()
		{
			game = new ApplicationTarget(tmpDir + "game1");
		}
	}
}
