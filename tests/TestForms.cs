/*
 * NUnit tests on an STA thread that drive MainForm and its dialogs through their named controls.
 * Init gives each test its own temp folder, with a game folder whose data.txt reads "original" and
 * a data folder for archives. It points the settings at them and registers the game folder, and
 * Dispose undoes all of that. Helpers find controls and tree nodes by name, open MainForm on the
 * game folder and install a mod by clicking Install. WithDialog answers a modal dialog through a
 * timer, because the click that opens the dialog does not return until it closes.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ElriVel;
using ElriVel.model;
using ElriVel.test;
using ElriVel.utils;
using NUnit.Framework;

namespace PridaTec.test {
    /// <summary>
    ///     MainForm and its dialogs, driven through their controls as a user does, on temp folders.
    /// </summary>
    [TestFixture, Apartment(ApartmentState.STA)]
    public class TestForms {
        /// <summary>
        /// Set fresh in Init for each test: tmpDir is the root deleted at teardown, and gameDir and
        /// dataDir live under it.
        /// </summary>
        private string tmpDir;
        private string gameDir;
        private string dataDir;

        /// <summary>
        /// Search covers all descendants and takes the first match; a missing name throws
        /// IndexOutOfRangeException and a control of another type throws InvalidCastException,
        /// either of which fails the test.
        /// </summary>
        private static T Find<T>(Control form, string name) where T : Control {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Depth-first in pre-order, so when two nodes share a text the one reached first wins;
        /// null means no node matched.
        /// </summary>
        private static TreeNode FindNode(TreeNodeCollection nodes, string text) {
            foreach (TreeNode node in nodes) {
                TreeNode found = node.Text == text ? node : FindNode(node.Nodes, text);
                if (found != null) {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        ///     Opens MainForm and picks the test's folder in the applications combo.
        /// </summary>
        private MainForm OpenMainForm() {
            // Show, not ShowDialog, so the test keeps running while the form is open.
            var form = new MainForm();
            form.Show();
            var combo = (ToolStripComboBox)form.MainMenuStrip.Items["applicationsComboBox"];
            // IndexOf gives -1 when gameDir is not listed, which clears the selection instead of
            // throwing.
            combo.SelectedIndex = combo.Items.IndexOf(gameDir);
            // Processes pending window messages so the form reflects the new selection before the
            // caller inspects it.
            Application.DoEvents();
            return form;
        }

        private void Install(MainForm form, string mod) {
            var tree = Find<TreeView>(form, "modTreeView");
            tree.SelectedNode = FindNode(tree.Nodes, mod);
            // PerformClick runs the click handler synchronously, so any dialog the install opens
            // is already open when this returns.
            Find<Button>(form, "installButton").PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        ///     Clicks a menu item that opens a modal dialog of type T, and runs handle on the dialog once it is open.
        /// </summary>
        private static void WithDialog<T>(ToolStripItem menuItem, System.Action<T> handle) where T : Form {
            // A WinForms timer ticks on the UI thread, and a modal dialog runs its own message
            // loop, so ticks still arrive while PerformClick is blocked inside the dialog. The
            // timer must start before the click for that reason. SingleOrDefault throws if two
            // dialogs of type T are open.
            var timer = new System.Windows.Forms.Timer();
            timer.Tick += (sender, e) => {
                T dialog = Application.OpenForms.OfType<T>().SingleOrDefault();
                if (dialog != null) {
                    timer.Stop();
                    handle(dialog);
                    // Closing the dialog ends its modal loop, which lets PerformClick and then
                    // WithDialog return.
                    dialog.Close();
                }
            };
            timer.Start();
            menuItem.PerformClick();
        }

        private static ToolStripItem MenuItem(MainForm form, string menu, string item) {
            return ((ToolStripMenuItem)form.MainMenuStrip.Items[menu]).DropDownItems[item];
        }

        [Test]
        public void TestModTreeListsArchives() {
            // Archive entries are given as name=content, as the read of data.txt in the next test
            // shows; the two archives sit in different subfolders of the data folder.
            TestSupport.MakeArchive(Path.Combine(dataDir, "zips", "alpha.zip"), "data.txt=alpha");
            TestSupport.MakeArchive(Path.Combine(dataDir, "dmzs", "beta.dmz"), "beta.txt=beta");
            // An update server that can't be reached doesn't stop the start.
            Config.Instance.SetUpdatesEnabled(true);
            Config.Instance.ConfKey.SetValue("updatesUrl", "http://127.0.0.1:1/");
            MainForm form = OpenMainForm();
            var tree = Find<TreeView>(form, "modTreeView");
            Assert.AreEqual("zips", FindNode(tree.Nodes, "alpha").Parent.Text);
            // The tree gives the .zip archive image index 2 and the .dmz one index 1.
            Assert.AreEqual(2, FindNode(tree.Nodes, "alpha").ImageIndex);
            Assert.AreEqual(1, FindNode(tree.Nodes, "beta").ImageIndex);

            // Selecting a mod fills the info tab and the components grid.
            tree.SelectedNode = FindNode(tree.Nodes, "alpha");
            Assert.IsTrue(Find<Button>(form, "installButton").Enabled);
            // The grid's third column holds the target path, the archive's relative path joined to
            // the game folder.
            Assert.AreEqual(Path.Combine(gameDir, "data.txt"), Find<DataGridView>(form, "ComponentDataGridView").Rows[0].Cells[2].Value);
            form.Dispose();
        }

        [Test]
        public void TestInstallCollisionAndOwnership() {
            // Both archives write data.txt; only alpha also writes alpha.txt.
            string alpha = TestSupport.MakeArchive(Path.Combine(dataDir, "alpha.zip"), "data.txt=alpha", "alpha.txt=a");
            string beta = TestSupport.MakeArchive(Path.Combine(dataDir, "beta.zip"), "data.txt=beta");
            MainForm form = OpenMainForm();
            Install(form, "alpha");
            Assert.AreEqual("alpha", File.ReadAllText(Path.Combine(gameDir, "data.txt")));
            Assert.AreEqual(ModHelper.Instance.GetModColor(Status.installed), FindNode(Find<TreeView>(form, "modTreeView").Nodes, "alpha").ForeColor);

            // beta writes alpha's data.txt: CollisionForm names it and alpha's archive, and nothing is installed.
            Install(form, "beta");
            // Single also checks that exactly one collision form was opened.
            CollisionForm collisions = Application.OpenForms.OfType<CollisionForm>().Single();
            DataGridViewRow row = Find<DataGridView>(collisions, "collisionsDataGridView").Rows[0];
            Assert.AreEqual(Path.Combine(gameDir, "data.txt"), row.Cells[0].Value);
            Assert.AreEqual(alpha, row.Cells[1].Value);
            // data.txt still holds alpha's content, so nothing from beta was written.
            Assert.AreEqual("alpha", File.ReadAllText(Path.Combine(gameDir, "data.txt")));
            collisions.Close();

            // Tools > Mods ownership lists alpha's files under alpha and beta's under beta.
            var owned = new List<string>();
            // The handler runs inside a timer tick while the dialog is open, recording each file
            // as "root: archive: file".
            WithDialog<OwnershipForm>(MenuItem(form, "toolsToolStripMenuItem", "modsOwnershipToolStripMenuItem"), ownership => {
                foreach (TreeNode root in Find<TreeView>(ownership, "ownershipTreeView").Nodes) {
                    foreach (TreeNode mod in root.Nodes) {
                        owned.AddRange(mod.Nodes.Cast<TreeNode>().Select(file => root.Text + ": " + mod.Text + ": " + file.Text));
                    }
                }
            });
            // Order is ignored; data.txt appears twice, installed under alpha and not installed
            // under beta.
            CollectionAssert.AreEquivalent(new[] {
                "Installed: " + alpha + ": " + Path.Combine(gameDir, "data.txt"),
                "Installed: " + alpha + ": " + Path.Combine(gameDir, "alpha.txt"),
                "Not installed: " + beta + ": " + Path.Combine(gameDir, "data.txt")
            }, owned);

            Find<TreeView>(form, "modTreeView").SelectedNode = FindNode(Find<TreeView>(form, "modTreeView").Nodes, "alpha");
            Find<Button>(form, "uninstallButton").PerformClick();
            // After the uninstall, data.txt holds the content it had before alpha was installed.
            Assert.AreEqual("original", File.ReadAllText(Path.Combine(gameDir, "data.txt")));
            form.Dispose();
        }

        [Test]
        public void TestDeleteApplication() {
            TestSupport.MakeArchive(Path.Combine(dataDir, "alpha.zip"), "data.txt=alpha");
            string otherDir = Directory.CreateDirectory(Path.Combine(tmpDir, "game2")).FullName;
            // A second folder is registered so that deleting the current one leaves something to
            // select.
            ModHelper.Instance.AddApplication(otherDir);
            MainForm form = OpenMainForm();
            // Deleting the current folder leaves the other one.
            WithDialog<DeleteApplicationForm>(MenuItem(form, "mainToolStripMenuItem", "deletePatchedFolderToolStripMenuItem"), dialog => {
                var list = Find<ListBox>(dialog, "applicationsListBox");
                list.SelectedItem = list.Items.Cast<ApplicationItem>().Single(item => item.Name == gameDir);
                Find<Button>(dialog, "deleteButton").PerformClick();
                // The dialog reloads its list right after the delete, so the deleted folder is
                // already gone here.
                CollectionAssert.DoesNotContain(list.Items.Cast<ApplicationItem>().Select(item => item.Name), gameDir);
            });
            // Deleting the folder that MainForm is showing must not close MainForm.
            Assert.IsFalse(form.IsDisposed);
            var combo = (ToolStripComboBox)form.MainMenuStrip.Items["applicationsComboBox"];
            CollectionAssert.DoesNotContain(combo.Items, gameDir);
            CollectionAssert.Contains(combo.Items, otherDir);
            // The first folder left takes the deleted one's place, and the tree stays with it after a refresh.
            Assert.AreEqual(combo.Items[0], combo.SelectedItem);
            // Unchecking this box is what triggers the refresh checked by the next two asserts.
            Find<CheckBox>(form, "fBrokenCheckBox").Checked = false;
            Assert.IsTrue(Find<TreeView>(form, "modTreeView").Enabled);
            Assert.IsNotNull(FindNode(Find<TreeView>(form, "modTreeView").Nodes, "alpha"));
            // Teardown removes only gameDir, so the extra folder is unregistered here by the SHA1
            // of its path.
            ModHelper.Instance.DeleteApplication(SHA1Helper.getStringSHA1(otherDir));
            form.Dispose();
        }

        [Test]
        public void TestSettings() {
            var form = new SettingsForm();
            form.Show();
            // The box starts at the data folder that Init set through UseTempSettings.
            Assert.AreEqual(dataDir, Find<TextBox>(form, "dataDirTextBox").Text);
            Find<TextBox>(form, "dataDirTextBox").Text = tmpDir;
            Find<CheckBox>(form, "updatesCheckBox").Checked = true;
            Find<Button>(form, "okButton").PerformClick();
            Assert.AreEqual(tmpDir, Config.Instance.GetDataDir());
            Assert.IsTrue(Config.Instance.AreUpdatesEnabled());

            // Cancel keeps both.
            form = new SettingsForm();
            form.Show();
            Find<TextBox>(form, "dataDirTextBox").Text = dataDir;
            Find<CheckBox>(form, "updatesCheckBox").Checked = false;
            // Close does not run OkButtonClick, so the edited values must not reach Config.
            form.Close();
            Assert.AreEqual(tmpDir, Config.Instance.GetDataDir());
            Assert.IsTrue(Config.Instance.AreUpdatesEnabled());
        }

        [Test]
        public void TestCreateMod() {
            string source = Directory.CreateDirectory(Path.Combine(tmpDir, "source")).FullName;
            File.WriteAllText(Path.Combine(source, "one.txt"), "1");
            Directory.CreateDirectory(Path.Combine(source, "sub"));
            File.WriteAllText(Path.Combine(source, "sub", "two.txt"), "2");
            var info = new ModInfo(null);
            info.Name = "made";
            info.Version = "2.0";
            info.Author = "Ann";

            // CreateMod is called without showing the form; the archive lands in the data folder
            // that Config points to.
            string archive = new CreateModForm().CreateMod(source, info, "what it does", "2.0: new");
            Assert.AreEqual(Path.Combine(dataDir, "made.zip"), archive);
            // The archive is opened against gameDir, and Unzip is needed before Info, Description
            // and Changelog can be read.
            var mod = new Mod(archive, new ApplicationTarget(gameDir));
            mod.Unzip();
            Assert.AreEqual("made", mod.Info.Name);
            Assert.AreEqual("2.0", mod.Info.Version);
            Assert.AreEqual("Ann", mod.Info.Author);
            Assert.AreEqual("what it does", File.ReadAllText(mod.Description));
            Assert.AreEqual("2.0: new", File.ReadAllText(mod.Changelog));
            // The targets mirror the source tree under gameDir, subfolder included; the .metadata
            // files are not among them.
            CollectionAssert.AreEquivalent(new[] {Path.Combine(gameDir, "one.txt"), Path.Combine(gameDir, "sub", "two.txt")},
                mod.GetComponentSha1().Values);
        }

        [SetUp]
        public void Init() {
            tmpDir = TestSupport.NewTempDir();
            gameDir = Directory.CreateDirectory(Path.Combine(tmpDir, "game")).FullName;
            dataDir = Directory.CreateDirectory(Path.Combine(tmpDir, "data")).FullName;
            // "original" is the content that uninstalling must restore.
            File.WriteAllText(Path.Combine(gameDir, "data.txt"), "original");
            TestSupport.UseTempSettings(Path.Combine(tmpDir, "install"), dataDir);
            ModHelper.Instance.AddApplication(gameDir);
        }

        [TearDown]
        public void Dispose() {
            // TestDeleteApplication may already have unregistered gameDir, so it is removed only
            // when still listed, by the SHA1 of its path.
            if (ModHelper.Instance.getApplicationsList().Contains(gameDir)) {
                ModHelper.Instance.DeleteApplication(SHA1Helper.getStringSHA1(gameDir));
            }
            // Settings are restored before tmpDir is deleted, and the recursive delete removes the
            // game, data and install folders together.
            TestSupport.RestoreSettings();
            Directory.Delete(tmpDir, true);
        }
    }
}
