/*
 * Checks that Config reads its settings from the current user's registry and falls back to
 * defaults when the values are missing. Both tests change the real user key, so the fixture saves
 * the settings once before them and restores them once after.
 */
using System;
using System.IO;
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
			// Deletes the settings so defaults are read; the fixture puts the user's settings back.
			foreach (string name in conf.ConfKey.GetValueNames())
			{
				conf.ConfKey.DeleteValue(name);
			}
			// The expected defaults are built from the machine's special folders, so they hold on
			// any account.
			Assert.AreEqual(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "PridaTec"), conf.GetInstallDir());
			Assert.AreEqual(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Saved Games\\PridaTec"), conf.GetDataDir());
			Assert.IsTrue(conf.AreUpdatesEnabled());
			Assert.AreEqual("http://ip.jsontest.com/", conf.GetUpdatesUrl());
		}
		
		[Test]
		public void TestRegValues()
		{
			RegistryKey rkey = Registry.CurrentUser.CreateSubKey(@"Software\alnovia\PridaTec\config");
			rkey.SetValue("installDir", @"C:\Program Files (x86)\KEY\MyMOD");
			rkey.SetValue("dataDir", @"C:\Users\brivera\Saved Games\KEY\MyMOD");
			// SetValue stores a bool as its text form, so AreUpdatesEnabled has to read "False"
			// back as false.
			rkey.SetValue("updatesCheck", false);
			rkey.SetValue("updatesUrl", "http://localhost:8097/");
			// These values are written after Init, so the getters are expected to read the key on
			// each call.
			Assert.AreEqual(@"C:\Program Files (x86)\KEY\MyMOD", conf.GetInstallDir());
			Assert.AreEqual(@"C:\Users\brivera\Saved Games\KEY\MyMOD", conf.GetDataDir());
			Assert.IsFalse(conf.AreUpdatesEnabled());
			Assert.AreEqual("http://localhost:8097/", conf.GetUpdatesUrl());
		}

		[OneTimeSetUp]
		public void Init()
		{
			// Config is a singleton, so any caching in it is shared across tests.
			conf = ElriVel.utils.Config.Instance;
			TestSupport.SaveSettings();
		}
		
		[OneTimeTearDown]
		public void Dispose()
		{
			TestSupport.RestoreSettings();
		}
		
	
	}
}
