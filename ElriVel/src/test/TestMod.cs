/*
 * Drives Mod end to end against a throwaway application folder. Each test gets a new temp folder
 * whose game1/data.txt holds "original", so a packaged data.txt is a replace and a file in a new
 * folder is an add. Tests build a zip with TestSupport and load a fresh Mod for each step, because
 * Deploy moves the extracted files away and a Mod caches its status.
 */
using System;
using System.IO;
using System.Collections.Generic;

using ElriVel.utils;
using NUnit.Framework;
using ElriVel.model;

namespace ElriVel.test
{
	[TestFixture]
	public class TestMod
	{
		private ApplicationTarget game;
		private string tmpDir;
		
		/// <summary>
		/// A new Mod, unzipped, as MainForm builds one for each archive of the data folder.
		/// </summary>
		private Mod Load(string archive)
		{
			Mod mod = new Mod(archive, game);
			mod.Unzip();
			return mod;
		}
		
		private string Game(params string[] path)
		{
			return Path.Combine(game.InstallDir, Path.Combine(path));
		}
		
		[Test]
		public void TestUnzipMethod()
		{
			// The mod replaces data.txt and adds extra.txt in a new folder.
			string archive = TestSupport.MakeArchive(Path.Combine(tmpDir, "archive1.zip"), "data.txt=mod data", "newdir/extra.txt=extra");
			Mod mod = Load(archive);
			Console.WriteLine(mod);
			// The mod is not yet registered to the application, so its status is uninstalled
			// without asking the components.
			Assert.AreEqual(Status.uninstalled, mod.GetStatus());
			Dictionary<string, string[]> details = mod.GetComponentDetails();
			// With no log, the signs come from each component's future operation: data.txt already
			// exists, so it is a replace, shown as "#".
			Assert.AreEqual(new string[] {"#", "uninstalled"}, details[Game("data.txt")]);
			Assert.AreEqual(new string[] {"+", "uninstalled"}, details[Game("newdir", "extra.txt")]);
			
			mod.Install();
			Assert.AreEqual("mod data", File.ReadAllText(Game("data.txt")));
			Assert.AreEqual("extra", File.ReadAllText(Game("newdir", "extra.txt")));
			Assert.AreEqual("original", File.ReadAllText(Path.Combine(ModHelper.Instance.GetBackupDir(game.GetSHA1(), mod.GetSHA1()), "data.txt")));
			Assert.IsTrue(File.Exists(mod.LogFile));
			
			Mod installed = Load(archive);
			// The mod is registered now and each target matches its package file, so the highest
			// component status is installed.
			Assert.AreEqual(Status.installed, installed.GetStatus());
			details = installed.GetComponentDetails();
			Assert.AreEqual(new string[] {"#", "installed"}, details[Game("data.txt")]);
			Assert.AreEqual(new string[] {"+", "installed"}, details[Game("newdir", "extra.txt")]);
			
			// GetComponentDetails above loaded the log, which Uninstall needs before it looks up
			// each component.
			installed.Uninstall();
			Assert.AreEqual("original", File.ReadAllText(Game("data.txt")));
			// The add logged newdir as the first new folder, so undeploy removes it whole.
			Assert.IsFalse(Directory.Exists(Game("newdir")));
			Assert.IsFalse(Directory.Exists(ModHelper.Instance.GetModInstallDir(game.GetSHA1(), mod.GetSHA1())));
			Assert.AreEqual(Status.uninstalled, Load(archive).GetStatus());
		}
		
		[Test]
		public void TestStatusFollowsFiles()
		{
			string archive = TestSupport.MakeArchive(Path.Combine(tmpDir, "archive2.zip"), "data.txt=mod data");
			Load(archive).Install();
			// Another content over an installed file with a backup is broken; the original back
			// in place is repairable.
			File.WriteAllText(Game("data.txt"), "changed");
			Assert.AreEqual(Status.broken, Load(archive).GetStatus());
			File.WriteAllText(Game("data.txt"), "original");
			// The target now equals the backup, so the component reads repairable.
			Assert.AreEqual(Status.repairable, Load(archive).GetStatus());
			File.WriteAllText(Game("data.txt"), "mod data");
			// Installing again over the mod's own file keeps the original in the backup.
			Load(archive).Install();
			Mod mod = Load(archive);
			// Loads the log of the second install, whose entry for data.txt is a replace, so the
			// backup is moved back.
			mod.GetComponentDetails();
			mod.Uninstall();
			Assert.AreEqual("original", File.ReadAllText(Game("data.txt")));
		}
		
		[Test]
		public void TestPridaTecFileIsSkipped()
		{
			string archive = TestSupport.MakeArchive(Path.Combine(tmpDir, "archive3.zip"), "a.txt=a", "sub/b.txt=b", "skip.pridaTec=x");
			Mod mod = Load(archive);
			// skip.pridaTec gets no component, leaving two of the three entries.
			Assert.AreEqual(2, mod.GetComponentSha1().Count);
			mod.Install();
			Assert.IsTrue(File.Exists(Game("a.txt")));
			Assert.IsTrue(File.Exists(Game("sub", "b.txt")));
			Assert.IsFalse(File.Exists(Game("skip.pridaTec")));
			
			mod = Load(archive);
			mod.GetComponentDetails();
			mod.Uninstall();
			Assert.IsFalse(File.Exists(Game("a.txt")));
			// a.txt logged no new folder because the game folder already existed, while b.txt
			// logged sub, which uninstall deletes.
			Assert.IsFalse(Directory.Exists(Game("sub")));
		}
		
		[SetUp]
		public void Init()
		{
			tmpDir = TestSupport.NewTempDir();
			Directory.CreateDirectory(Path.Combine(tmpDir, "game1"));
			File.WriteAllText(Path.Combine(tmpDir, "game1", "data.txt"), "original");
			game = new ApplicationTarget(Path.Combine(tmpDir, "game1"));
			TestSupport.UseTempSettings(Path.Combine(tmpDir, "install"), tmpDir);
			// Install records the mod under its application, which must be registered.
			ModHelper.Instance.AddApplication(game.InstallDir);
		}
		
		[TearDown]
		public void Dispose()
		{
			// Unregisters while the test's temporary settings are still in force.
			ModHelper.Instance.DeleteApplication(game.GetSHA1());
			TestSupport.RestoreSettings();
			Directory.Delete(tmpDir, true);
		}
	}
}
