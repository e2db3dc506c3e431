using System;
using System.IO;

using NUnit.Framework;
using ElriVel.utils;

namespace ElriVel.test
{
	[TestFixture]
	public class TestFileHelper
	{
		
		/// <summary>
		/// The fixture creates folder1 here, so this path exists during the tests.
		/// </summary>
		private static string tmpDir = @"C:\tmp\testHelperFile\something";
		
		[Test]
		public void TestMethod()
		{
			Assert.AreEqual(@"C:\newTestFolder", FileHelper.Instance.GetFirstNewFolder(@"C:\newTestFolder"));
			// An existing folder yields an empty string: nothing would be created.
			Assert.AreEqual("", FileHelper.Instance.GetFirstNewFolder(tmpDir));
			Assert.AreEqual(Path.Combine(tmpDir, "newFolder"), FileHelper.Instance.GetFirstNewFolder(Path.Combine(tmpDir, "newFolder")));
			// For a nested missing path the result is the topmost folder to create.
			Assert.AreEqual(Path.Combine(tmpDir, "newFolder2"), FileHelper.Instance.GetFirstNewFolder(Path.Combine(tmpDir, @"newFolder2\newFolder3")));
			// Last path component must be a folder (not checking the resulting file
			Assert.AreEqual("", FileHelper.Instance.GetFirstNewFolder(Path.Combine(tmpDir, @"newFolder2.txt")));
			
			Console.WriteLine(FileHelper.Instance.GetFirstNewFolder(Path.Combine(tmpDir, @"newFolder2\newFolder3")));
		}
		
		[TestFixtureSetUp]
		public void Init()
		{
			Directory.CreateDirectory(Path.Combine(tmpDir, "folder1"));
		}
		
		[TestFixtureTearDown]
		public void Dispose()
		{
			Directory.Delete(Path.Combine(tmpDir, "folder1"));
		}
	}
}
