using Microsoft.Win32;
using NUnit.Framework;
using ElriVel.model;
using ElriVel.utils;


namespace ElriVel.test
{
	[TestFixture]
	public class TestConfig
	{
		private Config conf;
		
		[Test]
		public void TestDefaultValues()
		{
			// Deletes the user's registry settings so defaults are read; this test and
			// TestRegValues depend on their run order.
			if (Registry.CurrentUser.OpenSubKey("Software\\PridaTec") != null)
			{
				Registry.CurrentUser.DeleteSubKeyTree("Software\\PridaTec");
			}
			// Expected defaults are tied to one machine and user profile.
			Assert.AreEqual(@"C:\Program Files (x86)\MyMOD", conf.GetInstallDir());
			Assert.AreEqual(@"C:\Users\qualalio\Saved Games\MyMOD", conf.GetDataDir());
			Assert.IsTrue(conf.AreUpdatesEnabled());
		}
		
		[Test]
		public void TestRegValues()
		{
			RegistryKey rkey = Registry.CurrentUser.CreateSubKey(@"Software\PridaTec\config");
			rkey.SetValue("installDir", @"C:\Program Files (x86)\KEY\MyMOD");
			rkey.SetValue("dataDir", @"C:\Users\brivera\Saved Games\KEY\MyMOD");
			rkey.SetValue("updatesCheck", false);
			Assert.AreEqual(@"C:\Program Files (x86)\KEY\MyMOD", conf.GetInstallDir());
			Assert.AreEqual(@"C:\Users\brivera\Saved Games\KEY\MyMOD", conf.GetDataDir());
			Assert.IsFalse(conf.AreUpdatesEnabled());
		}

		[TestFixtureSetUp]
		public void Init()
		{
			// Config is a singleton, so any caching in it is shared across tests.
			conf = ElriVel.utils.Config.Instance;
		}
		
		[TestFixtureTearDown]
		public void Dispose()
		{
//			Clean registre for next tests
			if (Registry.CurrentUser.OpenSubKey("Software\\PridaTec") != null)
			{
				Registry.CurrentUser.DeleteSubKeyTree("Software\\PridaTec");
			}
		}
		
	
	}
}
