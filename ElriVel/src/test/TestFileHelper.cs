/*
 * Tests FileHelper.GetFirstNewFolder. The method returns the shallowest missing folder on a path,
 * or an empty string when the whole path exists. Setup creates tmpDir\folder1, so tmpDir exists
 * and missing children below it are the cases checked. Teardown removes only folder1, leaving
 * tmpDir behind.
 */
using System;
using System.IO;

using NUnit.Framework;
using ElriVel.utils;

namespace ElriVel.test
{
	[TestFixture]
	public class TestFileHelper
	{
		
		private static string tmpDir = Path.Combine(Path.GetTempPath(), "testHelperFile", "something");
		
		[Test]
		public void TestMethod()
		{
			// Relies on newTestFolder not existing in the temp folder.
			Assert.AreEqual(Path.Combine(Path.GetTempPath(), "newTestFolder"), FileHelper.Instance.GetFirstNewFolder(Path.Combine(Path.GetTempPath(), "newTestFolder")));
			Assert.AreEqual("", FileHelper.Instance.GetFirstNewFolder(tmpDir));
			Assert.AreEqual(Path.Combine(tmpDir, "newFolder"), FileHelper.Instance.GetFirstNewFolder(Path.Combine(tmpDir, "newFolder")));
			// Both newFolder2 and newFolder3 are missing, so the shallower newFolder2 is returned.
			Assert.AreEqual(Path.Combine(tmpDir, "newFolder2"), FileHelper.Instance.GetFirstNewFolder(Path.Combine(tmpDir, "newFolder2", "newFolder3")));
			// The path is taken as folders only: a missing last component is returned even when it
			// looks like a file name.
			Assert.AreEqual(Path.Combine(tmpDir, @"newFolder2.txt"), FileHelper.Instance.GetFirstNewFolder(Path.Combine(tmpDir, @"newFolder2.txt")));
			
			Console.WriteLine(FileHelper.Instance.GetFirstNewFolder(Path.Combine(tmpDir, "newFolder2", "newFolder3")));
		}
		
		[OneTimeSetUp]
		public void Init()
		{
			Directory.CreateDirectory(Path.Combine(tmpDir, "folder1"));
		}
		
		[OneTimeTearDown]
		public void Dispose()
		{
			Directory.Delete(Path.Combine(tmpDir, "folder1"));
		}
	}
}
