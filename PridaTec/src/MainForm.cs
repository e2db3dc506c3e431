/*
 * Runs the main window of a mod manager. The user picks an application folder in the menu combo,
 * which builds curGame and triggers a full rebuild of the mod tree from the configured data
 * folder. The rebuild walks folders recursively, turns every .dmz or .zip archive into a Mod
 * checked against curGame, keys it by its SHA1, and records component ownership in componentSha1
 * and uninstComponentSha1 before the status checkboxes decide which nodes appear. Selecting a node
 * looks the mod up in mods and fills the detail tabs and component grid; the install and uninstall
 * buttons act on that mod and then rebuild everything. curGame must be set before a rebuild
 * produces any nodes, and the three maps describe only the last rebuild.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using ElriVel;
using ElriVel.model;
using ElriVel.utils;

#endregion

namespace PridaTec {
    public class MainForm : Form {
        /// <summary>
        /// Target that every Mod status is computed against. It is null until an entry in the
        /// applications combo is selected, and while it is null RefreshModTree only disables the
        /// tree.
        /// </summary>
        private ApplicationTarget curGame;
        /// <summary>
        /// Archive SHA1 to Mod for every distinct archive found in the last rebuild. Tree node Tags
        /// index into it, and RefreshModTree replaces it each time.
        /// </summary>
        private Dictionary<string, Mod> mods = new Dictionary<string, Mod>();
        /// <summary>
        /// Mod shown in the detail panel, set only when a mod node is selected. RefreshModTree does
        /// not reset it, so the install and uninstall handlers can still use it after their own
        /// rebuild.
        /// </summary>
        private Mod curMod;
        /// <summary>
        /// Component key to [owning archive SHA1, component value], filled only from installed mods
        /// during buildNodes.
        /// </summary>
        private Dictionary<string, string[]> componentSha1 = new Dictionary<string, string[]>();
        /// <summary>
        /// Archive SHA1 to component values for every mod that is not installed. Together with
        /// componentSha1 and mods, it is handed to OwnershipForm.
        /// </summary>
        private Dictionary<string, List<string>> uninstComponentSha1 = new Dictionary<string, List<string>>();
        /// <summary>
        /// Compared exactly against FileInfo.Extension, leading dot and case included, so ".ZIP" is
        /// not picked up.
        /// </summary>
        private string[] extensions = {".dmz", ".zip"};
        /// <summary>
        /// Last node given the manual highlight, kept so its back colour can be reset to white on
        /// the next selection.
        /// </summary>
        private TreeNode curSelectedNode;

        #region componenti

        private IContainer components;
        private ToolStripMenuItem createModToolStripMenuItem;
        private ToolStripMenuItem modsOwnershipToolStripMenuItem;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private DataGridViewTextBoxColumn StatusColumn;
        private Button installButton;
        private Button uninstallButton;
        private Label versionLabel;
        private Label authorLabel;
        private Label organizationLabel;
        private Label appLabel;
        private Label nameLabel;
        private LinkLabel urlLinkLabel;
        private RichTextBox descriptionRichTextBox;
        private TabPage descTabPage;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label2;
        private Label label1;
        private RichTextBox changeLogRichTextBox;
        private TabPage changelogTabPage;
        private TabPage infoTabPage;
        private TabControl rightTabControl;
        private FolderBrowserDialog applicationFolderBrowserDialog;
        private DataGridViewTextBoxColumn ActionColumn;
        private DataGridViewTextBoxColumn FileColumn;
        private DataGridView ComponentDataGridView;
        private ToolStripComboBox applicationsComboBox;
        private ToolStripMenuItem deletePatchedFolderToolStripMenuItem;
        private ToolStripMenuItem addPatchedFolderToolStripMenuItem;
        private Panel bottomRightPanel;
        private Panel topRightPanel;
        private SplitContainer splitContainer1;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem checkUpdatesToolStripMenuItem;
        private ToolStripMenuItem onlineDocumentationToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem quitToolStripMenuItem;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private Panel topLeftPanel;
        private CheckBox fBrokenCheckBox;
        private CheckBox fInstalledCheckBox;
        private CheckBox funinstalledCheckBox;
        private CheckBox frepairableCheckBox;
        private GroupBox filtersGroupBox;
        private ToolStripMenuItem mainToolStripMenuItem;
        private TreeView modTreeView;
        private Panel bottomLeftPanel;
        private ToolStripProgressBar toolStripProgressBar1;
        private ToolStripStatusLabel toolStripStatusLabel;
        private GroupBox modsGroupBox;
        private SplitContainer leftSplitContainer;
        private StatusStrip mainStatusStrip;
        private SplitContainer mainSplitContainer;
        private MenuStrip mainMenuStrip;

        #endregion

        public MainForm() {
            InitializeComponent();

            // curGame is still null here, so the tree starts disabled and is filled only once an
            // application is selected.
            InitializeModTree();
            // curGame is still null here, so the final reselect step in InitializeApplicationsList
            // is skipped and no application is picked yet.
            InitializeApplicationsList();

            toolStripStatusLabel.Text = Application.ProductName + " v" + Application.ProductVersion;
            Text = Application.ProductName + " v" + Application.ProductVersion;

            if (Config.Instance.AreUpdatesEnabled()) {
                // The check runs before the form is shown, and DownloadString blocks until the
                // response arrives. An update server that can't be reached doesn't stop the start.
                try {
                    checkUpdates();
                }
                catch (WebException) {
                }
            }
        }

        /// <summary>
        /// Refills the component grid from curMod.GetComponentDetails, whose key is the file shown
        /// in the last column and whose value holds the action and status texts. With no current
        /// mod the grid is only emptied.
        /// </summary>
        private void InitializeComponentGrid() {
            ComponentDataGridView.Rows.Clear();

            if (curMod != null) {
                foreach (KeyValuePair<string, string[]> x in curMod.GetComponentDetails()) {
                    // Values must follow the column order Action, Status, File set in
                    // InitializeComponent.
                    ComponentDataGridView.Rows.Add(new object[] {x.Value[0], x.Value[1], x.Key});
                }
                // Removing the handler before adding it keeps exactly one CellFormatting
                // subscription, however many times the grid is refilled.
                ComponentDataGridView.CellFormatting -= FormatComponentRow;
                ComponentDataGridView.CellFormatting += FormatComponentRow;
            }
        }

        /// <summary>
        /// Loads the node icons from the "PridaTec.icons" resources, hooks selection, and runs the
        /// first rebuild. It is called once, from the constructor.
        /// </summary>
        private void InitializeModTree() {
            var imageList = new ImageList();
            var resources = new ResourceManager("PridaTec.icons", Assembly.GetExecutingAssembly());

            // Order fixes the indices used in buildNodes: 0 folder (the tree default), 1 dmz, 2
            // zip.
            imageList.Images.Add((Image)(resources.GetObject("folder")));
            imageList.Images.Add((Image)(resources.GetObject("dmz")));
            imageList.Images.Add((Image)(resources.GetObject("zip")));
            imageList.Images.Add((Image)(resources.GetObject("G")));
            modTreeView.ImageList = imageList;
            modTreeView.ImageIndex = 0;
            // AfterSelect is attached only here; later rebuilds reuse this handler.
            modTreeView.AfterSelect += SelectedModsChanges;

            RefreshModTree();
        }

        /// <summary>
        /// Rebuilds the whole tree for curGame. It clears the detail panel, sizes the progress bar,
        /// turns the checkboxes into a status filter, empties the shared maps and builds fresh
        /// nodes. A ModException from any archive ends the form instead.
        /// </summary>
        private void RefreshModTree() {
            ClearModInfo();
            if (curGame != null) {
                //start progress bar
                toolStripProgressBar1.Minimum = 0;
                // Counts with the same extension test as buildNodes, so the maximum is the number
                // of archive files under the data folder.
                toolStripProgressBar1.Maximum = GetModsNumber(Config.Instance.GetDataDir());
                toolStripProgressBar1.Value = 0;
                toolStripProgressBar1.Visible = true;

                // One entry per status, true when nodes with that status should be shown;
                // unchecking a box hides those nodes but still records their mods and components.
                var filter = new Dictionary<Status, bool>();
                filter.Add(Status.installed, fInstalledCheckBox.Checked);
                filter.Add(Status.uninstalled, funinstalledCheckBox.Checked);
                filter.Add(Status.repairable, frepairableCheckBox.Checked);
                filter.Add(Status.broken, fBrokenCheckBox.Checked);
                // notCompatible has no checkbox, so it is always shown. Every status GetStatus
                // can return needs a key here, or the lookup in buildNodes throws and becomes a
                // ModException.
                filter.Add(Status.notCompatible, true);

                modTreeView.Nodes.Clear();
                // buildNodes only adds to these maps, and Dictionary.Add throws on an existing
                // key, so they must be emptied before each rebuild.
                componentSha1.Clear();
                uninstComponentSha1.Clear();
                mods = new Dictionary<string, Mod>();

                try {
                    // The root "Mods" node has a null Tag. Files in each folder come before its
                    // subfolders, so a data folder holding a.zip and sub/b.dmz gives Mods > a, sub
                    // > b.
                    var root = new TreeNode("Mods", buildNodes(Config.Instance.GetDataDir(), filter));

                    modTreeView.Nodes.Add(root);
                    modTreeView.ExpandAll();
                    modTreeView.Enabled = true;
                }
                catch (ModException ex) {
                    modTreeView.Nodes.Clear();
                    // The combo is disabled along with clearing the tree before the form is
                    // disposed.
                    applicationsComboBox.Enabled = false;

                    //reset progress bar
                    toolStripProgressBar1.Visible = false;
                    toolStripProgressBar1.Value = 0;

                    //error
                    MessageBox.Show(
                        "The mod '" + ex.Mod.ArchiveFile + "' is not valid, please remove it before using PridaTec.",
                        "Critical Warning", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    // An invalid archive closes the main form, and return skips hiding the
                    // progress bar a second time.
                    Dispose();
                    return;
                }

                //reset progress bar
                toolStripProgressBar1.Visible = false;
            }
            else {
                // Nodes are not cleared in this branch, so a tree built earlier stays in place but
                // cannot be used.
                modTreeView.Enabled = false;
            }
        }

        /// <summary>
        /// Refills the applications combo from ModHelper's list. An empty list switches it to a
        /// disabled placeholder. The current application, if any, is then selected again by its
        /// install folder.
        /// </summary>
        private void InitializeApplicationsList() {
            // Clearing the selection raises SelectedIndexChanged when an entry was selected, which
            // refreshes the tree with whatever curGame holds at that moment.
            applicationsComboBox.SelectedItem = null;
            applicationsComboBox.Items.Clear();

            var list = ModHelper.Instance.getApplicationsList();
            if (list.Length > 0) {
                // Enabled style, list style and regular font are set explicitly to undo the
                // placeholder state left by an earlier empty list.
                applicationsComboBox.Enabled = true;
                applicationsComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                applicationsComboBox.Font = new Font(applicationsComboBox.Font, FontStyle.Regular);
                foreach (string path in list) {
                    applicationsComboBox.Items.Add(path);
                }
            }
            else {
                // A DropDownList shows no text that is not an item.
                applicationsComboBox.DropDownStyle = ComboBoxStyle.DropDown;
                applicationsComboBox.Text = "no application defined";
                applicationsComboBox.Enabled = false;
                applicationsComboBox.Font = new Font(applicationsComboBox.Font, FontStyle.Italic);
            }

            //set the current application after reloading the list, so it doesn't lose its instance
            if (curGame != null) {
                // Reselecting raises SelectedIndexChanged again (the index went to -1 on clear),
                // so the tree is rebuilt for the same folder.
                SetCurrentApplication(curGame.InstallDir);
            }
        }

        /// <summary>
        /// Registers an existing folder with ModHelper, reloads the combo and makes the new folder
        /// current.
        /// </summary>
        private void AddApplication(string folder) {
            // A folder that does not exist is ignored without a message.
            if (Directory.Exists(folder)) {
                ElriVel.utils.ModHelper.Instance.AddApplication(folder);
                InitializeApplicationsList();
                // If an application was already current, the reload has already reselected it and
                // rebuilt the tree; this call then rebuilds again for the new folder.
                SetCurrentApplication(folder);
            }
        }

        private void DeletePatchedFolderToolStripMenuItemClick(object sender, EventArgs e) {
            new DeleteApplicationForm().ShowDialog(this);
            // A deleted current application has no registry key left to compute statuses against, so
            // the list is reloaded without it and the first folder left takes its place.
            if (curGame != null && Array.IndexOf(ModHelper.Instance.getApplicationsList(), curGame.InstallDir) == -1) {
                string deleted = curGame.InstallDir;
                // With curGame cleared, the refresh raised while the list is cleared runs with no
                // application and disables the tree rather than building against the deleted
                // folder.
                curGame = null;
                InitializeApplicationsList();
                // The deleted folder is no longer in the combo, so this picks index 0 when entries
                // remain, or leaves curGame null when none do.
                SetCurrentApplication(deleted);
                // Returning here avoids reloading the list a second time.
                return;
            }
            // The list is reloaded after the dialog closes, so removed applications drop out of
            // the combo.
            InitializeApplicationsList();
        }

        private void AboutToolStripMenuItemClick(object sender, EventArgs e) {
            new AboutForm().Show();
        }

        private void SetCurrentApplication(string folder) {
            // FindStringExact matches the whole path only. Setting SelectedIndex raises
            // SelectedIndexChanged, which builds curGame and refreshes the tree; a folder not in
            // the list gives way to the first one.
            int idx = applicationsComboBox.FindStringExact(folder);
            if (idx == -1) {
                if (applicationsComboBox.Items.Count > 0) {
                    applicationsComboBox.SelectedIndex = 0;
                }
                else {
                    // With no entries left, no application is current.
                    curGame = null;
                }
            }
            else {
                applicationsComboBox.SelectedIndex = idx;
                // Runs after any SelectedIndexChanged rebuild has already happened. When idx
                // equals the index already selected, no event fires, so this assignment alone
                // replaces curGame and the tree is not rebuilt.
                curGame = new ApplicationTarget(folder);
            }
        }

        /// <summary>
        ///     build nodes without repeating using the hash sha1 of the zip, in this way remove is wiser and compare mods
        ///     is easier
        /// </summary>
        /// <exception cref="ModException">if the mod is not valid</exception>
        /// <param name="directory"></param>
        /// <param name="filters"></param>
        /// <returns></returns>
        public TreeNode[] buildNodes(string directory, Dictionary<Status, bool> filters) {
            // Collects this folder's archive nodes first and its subfolder nodes after. Subfolders
            // are always added, even when empty or when every mod in them is filtered out.
            List<TreeNode> list = new List<TreeNode>();
            //for each zipped mod in this directory
            foreach (string file in Directory.GetFiles(directory)) {
                // Extension keeps the leading dot, for example ".dmz" for "pack.dmz", matching the
                // entries in extensions.
                var fExtension = new FileInfo(file).Extension;

                if (Array.Exists(extensions, element => element == fExtension)) {
                    // Status is computed against curGame, so the same archive can show a different
                    // status for each application.
                    var newmod = new Mod(Path.Combine(directory, file), curGame);
                    // Any exception in this block, from unzipping, hashing, status, components,
                    // the filter lookup or a duplicate component key added to componentSha1,
                    // becomes a ModException carrying this mod. RefreshModTree answers it by
                    // closing the form.
                    try {
                        //get the real name of it's folder inside the zip, to get status, description, components etc
                        newmod.Unzip();
                        // The archive's SHA1 is the key in mods and the tree node Tag. If the same
                        // archive sits under another name or folder, only the first file found is
                        // kept; later copies get no node and no progress tick.
                        string tmpHashkey = newmod.GetSHA1();

                        //if mod is not a duplicate
                        if (!mods.ContainsKey(tmpHashkey)) {
                            mods.Add(tmpHashkey, newmod);

                            if (newmod.GetStatus() == Status.installed) {
                                foreach (KeyValuePair<string, string> x in newmod.GetComponentSha1()) {
                                    var tmp = new string[2];
                                    tmp[0] = newmod.GetSHA1();
                                    tmp[1] = x.Value;
                                    // componentSha1 holds only installed mods. It maps each key
                                    // from GetComponentSha1 to [owning archive SHA1, component
                                    // value], and InstallButtonClick checks it for collisions.
                                    componentSha1.Add(x.Key, tmp);
                                }
                            }
                            else {
                                foreach (KeyValuePair<string, string> c in newmod.GetComponentSha1()) {
                                    // The list is created on the first component, so a mod with no
                                    // components gets no entry in uninstComponentSha1.
                                    if (!uninstComponentSha1.ContainsKey(newmod.GetSHA1())) {
                                        uninstComponentSha1.Add(newmod.GetSHA1(), new List<string>());
                                    }

                                    uninstComponentSha1[newmod.GetSHA1()].Add(c.Value);
                                }
                            }

                            toolStripProgressBar1.Increment(1);

                            //first filter
                            if (filters[newmod.GetStatus()]) {
                                var treeNode = new TreeNode(
                                    Path.GetFileNameWithoutExtension(Path.Combine(directory, file)));
                                // The Tag is the archive SHA1, which SelectedModsChanges uses to
                                // find the mod in mods.
                                treeNode.Tag = newmod.GetSHA1();
                                treeNode.ForeColor = ModHelper.Instance.GetModColor(newmod.GetStatus());
                                // Only ".dmz" and ".zip" reach this point, so anything that is not
                                // ".dmz" gets the zip icon.
                                if (fExtension == ".dmz") {
                                    treeNode.ImageIndex = 1;
                                }
                                else {
                                    treeNode.ImageIndex = 2;
                                }
                                // Using the same index for the selected state keeps the icon from
                                // changing when the node is selected.
                                treeNode.SelectedImageIndex = treeNode.ImageIndex;
                                list.Add(treeNode);
                            }
                        }
                    }
                    catch (Exception) {
                        // The original exception is not kept; only the mod reaches the caller.
                        throw new ModException(newmod);
                    }
                }
            }
            //in this directory search for other mods
            foreach (string f in Directory.GetDirectories(directory)) {
                // Folder nodes leave ImageIndex unset, so they use the tree's default folder
                // image.
                var treeNode = new TreeNode(new DirectoryInfo(f).Name, buildNodes(Path.Combine(directory, f), filters));
                treeNode.SelectedImageIndex = treeNode.ImageIndex;
                list.Add(treeNode);
            }

            // Returns an empty array for a folder with no archives and no subfolders.
            return list.ToArray();
        }

        /// <summary>
        /// Counts every archive file recursively, duplicates included. For example, three archives
        /// of which two are identical give a maximum of 3, but buildNodes ticks the bar only twice.
        /// </summary>
        private int GetModsNumber(string directory) {
            int counter = 0;
            //for each zipped mod in this directory
            foreach (string file in Directory.GetFiles(directory)) {
                var fExtension = new FileInfo(file).Extension;

                if (Array.Exists(extensions, element => element == fExtension)) {
                    counter++;
                }
            }
            //in this directory search for other mods
            foreach (string f in Directory.GetDirectories(directory)) {
                counter += GetModsNumber(f);
            }

            return counter;
        }

        private void SettingsToolStripMenuItemClick(object sender, EventArgs e) {
            new SettingsForm().ShowDialog(this);
        }

        private void OnlineDocumentationToolStripMenuItemClick(object sender, EventArgs e) {
            // Opens the fixed documentation address with the system's default handler.
            Process.Start("http://modmanager-docs.example/index.php?tool=pridatec");
        }

        private void UrlLinkLabelLinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // LinkData is the update URL that SetModInfo attached after checking it.
            Process.Start(e.Link.LinkData.ToString());
        }

        /// <summary>
        /// Each filter box triggers a full rebuild, which creates and unzips every archive again
        /// rather than hiding existing nodes.
        /// </summary>
        private void FInstalledCheckBoxCheckedChanged(object sender, EventArgs e) {
            RefreshModTree();
        }

        private void FrepairableCheckBoxCheckedChanged(object sender, EventArgs e) {
            RefreshModTree();
        }

        private void BrokenCheckBoxCheckedChanged(object sender, EventArgs e) {
            RefreshModTree();
        }

        private void FuninstalledCheckBoxCheckedChanged(object sender, EventArgs e) {
            RefreshModTree();
        }

        private void ApplicationsComboBoxSelectedIndexChanged(object sender, EventArgs e) {
            // SelectedIndex is -1 while the list is cleared or empty; the tree is still refreshed
            // with the previous curGame.
            if (applicationsComboBox.SelectedIndex > -1) {
                curGame = new ApplicationTarget(applicationsComboBox.SelectedItem.ToString());
                // The ownership view is offered only while an application is selected.
                modsOwnershipToolStripMenuItem.Enabled = true;
            }
            else {
                modsOwnershipToolStripMenuItem.Enabled = false;
            }
            RefreshModTree();
        }

        private void SelectedModsChanges(object sender, TreeViewEventArgs e) {
            ClearModInfo();

            if (curSelectedNode != null) {
                // curSelectedNode is reset to white before the new node takes the highlight.
                curSelectedNode.BackColor = Color.White;
            }

            // Selection is shown by back colour set by hand; the previously highlighted node is
            // reset to white above.
            e.Node.BackColor = Color.DodgerBlue;
            curSelectedNode = e.Node;

            // The root and folder nodes have a null Tag, so the details stay cleared for them.
            if (modTreeView.SelectedNode != null && modTreeView.SelectedNode.Tag != null) {
                // Every Tag comes from a key added to mods in the same rebuild.
                curMod = mods[modTreeView.SelectedNode.Tag.ToString()];
                SetModInfo();
            }
        }

        /// <summary>
        /// Fills the detail panel from curMod, which must not be null. It is called on node
        /// selection and again after install or uninstall, each time following a ClearModInfo.
        /// </summary>
        private void SetModInfo() {
            if (curMod.Changelog != null) {
                // Changelog and Description are file paths, loaded as plain text.
                changeLogRichTextBox.LoadFile(curMod.Changelog, RichTextBoxStreamType.PlainText);
            }

            if (curMod.Description != null) {
                descriptionRichTextBox.LoadFile(curMod.Description, RichTextBoxStreamType.PlainText);
            }

            if (curMod.Info != null) {
                nameLabel.Text = curMod.Info.Name;
                versionLabel.Text = curMod.Info.Version;
                organizationLabel.Text = curMod.Info.Organization;
                authorLabel.Text = curMod.Info.Author;
                appLabel.Text = curMod.Info.Application;
                // The URL must be longer than five characters and start with "http"; for example
                // "http:" (5 characters) is rejected.
                if (curMod.Info.UpdateUrl != null && curMod.Info.UpdateUrl.Length > 5 &&
                    curMod.Info.UpdateUrl.StartsWith("http")) {
                    urlLinkLabel.Enabled = true;
                    // The link spans the whole label text. ClearModInfo emptied Links beforehand,
                    // so only one link is present.
                    var l = new LinkLabel.Link(0, urlLinkLabel.Text.Length);
                    l.LinkData = curMod.Info.UpdateUrl;
                    urlLinkLabel.Links.Add(l);
                }
            }

            // Both are overwritten by the switch below, and notCompatible falls to the default,
            // which disables both.
            uninstallButton.Enabled = true;
            installButton.Enabled = true;

            switch (curMod.GetStatus()) {
                case Status.uninstalled:
                    uninstallButton.Enabled = false;
                    installButton.Enabled = true;
                    break;
                case Status.installed:
                    uninstallButton.Enabled = true;
                    installButton.Enabled = false;
                    break;
                // repairable and broken allow both actions, so the mod can be reinstalled or
                // removed.
                case Status.repairable:
                    uninstallButton.Enabled = true;
                    installButton.Enabled = true;
                    break;
                case Status.broken:
                    uninstallButton.Enabled = true;
                    installButton.Enabled = true;
                    break;
                default:
                    uninstallButton.Enabled = false;
                    installButton.Enabled = false;
                    break;
            }

            //populate components grid
            InitializeComponentGrid();

            //set node color
            if (curSelectedNode != null) {
                // Recolours the highlighted node to match the status curMod now reports.
                curSelectedNode.ForeColor = ModHelper.Instance.GetModColor(curMod.GetStatus());
            }
        }

        /// <summary>
        /// Resets every detail field to its empty state and disables both buttons, so no action is
        /// possible until a mod node with a Tag is selected.
        /// </summary>
        private void ClearModInfo() {
            nameLabel.Text = "unknown";
            versionLabel.Text = "unknown";
            organizationLabel.Text = "unknown";
            authorLabel.Text = "unknown";
            appLabel.Text = "unknown";
            urlLinkLabel.Enabled = false;
            // Removing old links keeps a previous mod's URL from surviving into the next mod's
            // panel.
            urlLinkLabel.Links.Clear();
            ComponentDataGridView.Rows.Clear();

            changeLogRichTextBox.Text = "";
            descriptionRichTextBox.Text = "";
            installButton.Enabled = false;
            uninstallButton.Enabled = false;
        }

        /// <summary>
        /// Paints an Action cell dark orange when its text equals OperationHelper.SIGN_MOD. The
        /// column is found by the Name "ActionColumn" set in InitializeComponent, so renaming it
        /// there disables the colouring.
        /// </summary>
        private void FormatComponentRow(object sender, DataGridViewCellFormattingEventArgs e) {
            //check action column
            if (ComponentDataGridView.Columns[e.ColumnIndex].Name.Equals("ActionColumn")
                && (string)e.Value == OperationHelper.SIGN_MOD) {
                e.CellStyle.BackColor = Color.DarkOrange;
            }
        }

        /// <summary>
        /// Because componentSha1 holds only installed mods, a repairable or broken mod is not
        /// checked against its own components. For example, if component A of curMod is owned by
        /// installed archive X, the result is {A's value: X's file}, CollisionForm opens and
        /// nothing is installed.
        /// </summary>
        private void InstallButtonClick(object sender, EventArgs e) {
            if (curMod != null) {
                var fileinstcoll = new Dictionary<string, string>();

                foreach (KeyValuePair<string, string> x in curMod.GetComponentSha1()) {
                    // A collision is any component of this mod that an installed mod already owns;
                    // the dictionary maps that component to the owning archive file.
                    if (componentSha1.ContainsKey(x.Key)) {
                        string component = componentSha1[x.Key][1];
                        string mod = mods[componentSha1[x.Key][0]].ArchiveFile;
                        fileinstcoll.Add(component, mod);
                    }
                }

                if (fileinstcoll.Count > 0) {
                    // The install is skipped whenever a collision exists, and the form listing
                    // them opens without blocking.
                    new CollisionForm(fileinstcoll).Show();
                }
                else {
                    curMod.Install();
                    // RefreshModTree clears the detail panel, so SetModInfo repaints it from
                    // curMod, which still refers to the instance just installed.
                    RefreshModTree();
                    SetModInfo();
                }
            }
        }

        private void UninstallButtonClick(object sender, EventArgs e) {
            if (curMod != null) {
                // Uninstall runs without any collision or ownership check.
                curMod.Uninstall();
                // RefreshModTree clears the detail panel, so SetModInfo repaints it from curMod,
                // which still refers to the instance just uninstalled.
                RefreshModTree();
                SetModInfo();
            }
        }

        private void ModsOwnershipToolStripMenuItemClick(object sender, EventArgs e) {
            // Passes the maps from the last rebuild, so the view reflects the statuses current at
            // that rebuild.
            new OwnershipForm(componentSha1, uninstComponentSha1, mods).ShowDialog(this);
        }

        private void CreateModToolStripMenuItemClick(object sender, EventArgs e) {
            new CreateModForm().ShowDialog(this);
        }

        /// <summary>
        /// Downloads the version text from the configured updates URL and parses it with
        /// JSONHelper. A WebException is left to the callers: the constructor ignores it and the
        /// menu handler reports it. Other exceptions are caught by neither.
        /// </summary>
        private void checkUpdates() {
            using (var wc = new WebClient()) {
                string rawData = wc.DownloadString(Config.Instance.GetUpdatesUrl());
                ApplicationVersion avail = JSONHelper.Instance.parseVersion(rawData);

                // Compared with Application.ProductVersion; the popup opens only when the
                // downloaded version is newer.
                if (avail.isNewer(Application.ProductVersion)) {
                    new UpdatesPopUp().ShowDialog(this);
                }
            }
        }

        private void CheckUpdatesToolStripMenuItemClick(object sender, EventArgs e) {
            try {
                checkUpdates();
            }
            catch (WebException ex) {
                MessageBox.Show("The update server could not be reached: " + ex.Message, "Warning",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// components is disposed only when it was created; the base class then disposes the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree, takes layout and texts from the form's resources, and wires
        /// every event handler except modTreeView.AfterSelect, which InitializeModTree attaches.
        /// All four status checkboxes start checked, so every status is shown at first.
        /// </summary>
        private void InitializeComponent() {
            var resources = new ComponentResourceManager(typeof (MainForm));
            var dataGridViewCellStyle1 = new DataGridViewCellStyle();
            mainSplitContainer = new SplitContainer();
            leftSplitContainer = new SplitContainer();
            topLeftPanel = new Panel();
            filtersGroupBox = new GroupBox();
            fBrokenCheckBox = new CheckBox();
            frepairableCheckBox = new CheckBox();
            funinstalledCheckBox = new CheckBox();
            fInstalledCheckBox = new CheckBox();
            bottomLeftPanel = new Panel();
            modsGroupBox = new GroupBox();
            modTreeView = new TreeView();
            splitContainer1 = new SplitContainer();
            topRightPanel = new Panel();
            rightTabControl = new TabControl();
            infoTabPage = new TabPage();
            uninstallButton = new Button();
            installButton = new Button();
            appLabel = new Label();
            organizationLabel = new Label();
            authorLabel = new Label();
            versionLabel = new Label();
            nameLabel = new Label();
            urlLinkLabel = new LinkLabel();
            label5 = new Label();
            label4 = new Label();
            label3 = new Label();
            label2 = new Label();
            label1 = new Label();
            descTabPage = new TabPage();
            descriptionRichTextBox = new RichTextBox();
            changelogTabPage = new TabPage();
            changeLogRichTextBox = new RichTextBox();
            bottomRightPanel = new Panel();
            ComponentDataGridView = new DataGridView();
            ActionColumn = new DataGridViewTextBoxColumn();
            StatusColumn = new DataGridViewTextBoxColumn();
            FileColumn = new DataGridViewTextBoxColumn();
            mainStatusStrip = new StatusStrip();
            toolStripStatusLabel = new ToolStripStatusLabel();
            toolStripProgressBar1 = new ToolStripProgressBar();
            applicationFolderBrowserDialog = new FolderBrowserDialog();
            mainToolStripMenuItem = new ToolStripMenuItem();
            addPatchedFolderToolStripMenuItem = new ToolStripMenuItem();
            deletePatchedFolderToolStripMenuItem = new ToolStripMenuItem();
            settingsToolStripMenuItem = new ToolStripMenuItem();
            quitToolStripMenuItem = new ToolStripMenuItem();
            helpToolStripMenuItem = new ToolStripMenuItem();
            onlineDocumentationToolStripMenuItem = new ToolStripMenuItem();
            checkUpdatesToolStripMenuItem = new ToolStripMenuItem();
            aboutToolStripMenuItem = new ToolStripMenuItem();
            applicationsComboBox = new ToolStripComboBox();
            mainMenuStrip = new MenuStrip();
            toolsToolStripMenuItem = new ToolStripMenuItem();
            createModToolStripMenuItem = new ToolStripMenuItem();
            modsOwnershipToolStripMenuItem = new ToolStripMenuItem();
            ((ISupportInitialize)(mainSplitContainer)).BeginInit();
            mainSplitContainer.Panel1.SuspendLayout();
            mainSplitContainer.Panel2.SuspendLayout();
            mainSplitContainer.SuspendLayout();
            ((ISupportInitialize)(leftSplitContainer)).BeginInit();
            leftSplitContainer.Panel1.SuspendLayout();
            leftSplitContainer.Panel2.SuspendLayout();
            leftSplitContainer.SuspendLayout();
            topLeftPanel.SuspendLayout();
            filtersGroupBox.SuspendLayout();
            bottomLeftPanel.SuspendLayout();
            modsGroupBox.SuspendLayout();
            ((ISupportInitialize)(splitContainer1)).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            topRightPanel.SuspendLayout();
            rightTabControl.SuspendLayout();
            infoTabPage.SuspendLayout();
            descTabPage.SuspendLayout();
            changelogTabPage.SuspendLayout();
            bottomRightPanel.SuspendLayout();
            ((ISupportInitialize)(ComponentDataGridView)).BeginInit();
            mainStatusStrip.SuspendLayout();
            mainMenuStrip.SuspendLayout();
            SuspendLayout();
            // 
            // mainSplitContainer
            // 
            mainSplitContainer.BackColor = SystemColors.ScrollBar;
            resources.ApplyResources(mainSplitContainer, "mainSplitContainer");
            mainSplitContainer.Name = "mainSplitContainer";
            // 
            // mainSplitContainer.Panel1
            // 
            mainSplitContainer.Panel1.Controls.Add(leftSplitContainer);
            // 
            // mainSplitContainer.Panel2
            // 
            mainSplitContainer.Panel2.BackColor = SystemColors.Control;
            mainSplitContainer.Panel2.Controls.Add(splitContainer1);
            mainSplitContainer.Panel2.Controls.Add(mainStatusStrip);
            // 
            // leftSplitContainer
            // 
            leftSplitContainer.BackColor = SystemColors.Control;
            resources.ApplyResources(leftSplitContainer, "leftSplitContainer");
            leftSplitContainer.FixedPanel = FixedPanel.Panel1;
            leftSplitContainer.ForeColor = SystemColors.ActiveCaptionText;
            leftSplitContainer.Name = "leftSplitContainer";
            // 
            // leftSplitContainer.Panel1
            // 
            leftSplitContainer.Panel1.Controls.Add(topLeftPanel);
            // 
            // leftSplitContainer.Panel2
            // 
            leftSplitContainer.Panel2.Controls.Add(bottomLeftPanel);
            // 
            // topLeftPanel
            // 
            topLeftPanel.Controls.Add(filtersGroupBox);
            resources.ApplyResources(topLeftPanel, "topLeftPanel");
            topLeftPanel.Name = "topLeftPanel";
            // 
            // filtersGroupBox
            // 
            resources.ApplyResources(filtersGroupBox, "filtersGroupBox");
            filtersGroupBox.Controls.Add(fBrokenCheckBox);
            filtersGroupBox.Controls.Add(frepairableCheckBox);
            filtersGroupBox.Controls.Add(funinstalledCheckBox);
            filtersGroupBox.Controls.Add(fInstalledCheckBox);
            filtersGroupBox.Name = "filtersGroupBox";
            filtersGroupBox.TabStop = false;
            // 
            // fBrokenCheckBox
            // 
            fBrokenCheckBox.Checked = true;
            fBrokenCheckBox.CheckState = CheckState.Checked;
            fBrokenCheckBox.ForeColor = Color.Red;
            resources.ApplyResources(fBrokenCheckBox, "fBrokenCheckBox");
            fBrokenCheckBox.Name = "fBrokenCheckBox";
            fBrokenCheckBox.UseVisualStyleBackColor = true;
            fBrokenCheckBox.CheckedChanged += BrokenCheckBoxCheckedChanged;
            // 
            // frepairableCheckBox
            // 
            frepairableCheckBox.Checked = true;
            frepairableCheckBox.CheckState = CheckState.Checked;
            frepairableCheckBox.ForeColor = Color.DarkOrange;
            resources.ApplyResources(frepairableCheckBox, "frepairableCheckBox");
            frepairableCheckBox.Name = "frepairableCheckBox";
            frepairableCheckBox.UseVisualStyleBackColor = true;
            frepairableCheckBox.CheckedChanged += FrepairableCheckBoxCheckedChanged;
            // 
            // funinstalledCheckBox
            // 
            funinstalledCheckBox.Checked = true;
            funinstalledCheckBox.CheckState = CheckState.Checked;
            resources.ApplyResources(funinstalledCheckBox, "funinstalledCheckBox");
            funinstalledCheckBox.Name = "funinstalledCheckBox";
            funinstalledCheckBox.UseVisualStyleBackColor = true;
            funinstalledCheckBox.CheckedChanged += FuninstalledCheckBoxCheckedChanged;
            // 
            // fInstalledCheckBox
            // 
            fInstalledCheckBox.Checked = true;
            fInstalledCheckBox.CheckState = CheckState.Checked;
            fInstalledCheckBox.ForeColor = Color.MediumBlue;
            resources.ApplyResources(fInstalledCheckBox, "fInstalledCheckBox");
            fInstalledCheckBox.Name = "fInstalledCheckBox";
            fInstalledCheckBox.UseVisualStyleBackColor = true;
            fInstalledCheckBox.CheckedChanged += FInstalledCheckBoxCheckedChanged;
            // 
            // bottomLeftPanel
            // 
            bottomLeftPanel.Controls.Add(modsGroupBox);
            resources.ApplyResources(bottomLeftPanel, "bottomLeftPanel");
            bottomLeftPanel.Name = "bottomLeftPanel";
            // 
            // modsGroupBox
            // 
            resources.ApplyResources(modsGroupBox, "modsGroupBox");
            modsGroupBox.BackColor = SystemColors.Control;
            modsGroupBox.Controls.Add(modTreeView);
            modsGroupBox.Name = "modsGroupBox";
            modsGroupBox.TabStop = false;
            // 
            // modTreeView
            // 
            resources.ApplyResources(modTreeView, "modTreeView");
            modTreeView.Name = "modTreeView";
            // 
            // splitContainer1
            // 
            resources.ApplyResources(splitContainer1, "splitContainer1");
            splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(topRightPanel);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(bottomRightPanel);
            // 
            // topRightPanel
            // 
            topRightPanel.Controls.Add(rightTabControl);
            resources.ApplyResources(topRightPanel, "topRightPanel");
            topRightPanel.Name = "topRightPanel";
            // 
            // rightTabControl
            // 
            rightTabControl.Controls.Add(infoTabPage);
            rightTabControl.Controls.Add(descTabPage);
            rightTabControl.Controls.Add(changelogTabPage);
            resources.ApplyResources(rightTabControl, "rightTabControl");
            rightTabControl.Name = "rightTabControl";
            rightTabControl.SelectedIndex = 0;
            // 
            // infoTabPage
            // 
            infoTabPage.BackColor = SystemColors.ControlLight;
            infoTabPage.BorderStyle = BorderStyle.FixedSingle;
            infoTabPage.Controls.Add(uninstallButton);
            infoTabPage.Controls.Add(installButton);
            infoTabPage.Controls.Add(appLabel);
            infoTabPage.Controls.Add(organizationLabel);
            infoTabPage.Controls.Add(authorLabel);
            infoTabPage.Controls.Add(versionLabel);
            infoTabPage.Controls.Add(nameLabel);
            infoTabPage.Controls.Add(urlLinkLabel);
            infoTabPage.Controls.Add(label5);
            infoTabPage.Controls.Add(label4);
            infoTabPage.Controls.Add(label3);
            infoTabPage.Controls.Add(label2);
            infoTabPage.Controls.Add(label1);
            resources.ApplyResources(infoTabPage, "infoTabPage");
            infoTabPage.Name = "infoTabPage";
            // 
            // uninstallButton
            // 
            resources.ApplyResources(uninstallButton, "uninstallButton");
            uninstallButton.Name = "uninstallButton";
            uninstallButton.UseVisualStyleBackColor = true;
            uninstallButton.Click += UninstallButtonClick;
            // 
            // installButton
            // 
            resources.ApplyResources(installButton, "installButton");
            installButton.Name = "installButton";
            installButton.UseVisualStyleBackColor = true;
            installButton.Click += InstallButtonClick;
            // 
            // appLabel
            // 
            resources.ApplyResources(appLabel, "appLabel");
            appLabel.Name = "appLabel";
            // 
            // organizationLabel
            // 
            resources.ApplyResources(organizationLabel, "organizationLabel");
            organizationLabel.Name = "organizationLabel";
            // 
            // authorLabel
            // 
            resources.ApplyResources(authorLabel, "authorLabel");
            authorLabel.Name = "authorLabel";
            // 
            // versionLabel
            // 
            resources.ApplyResources(versionLabel, "versionLabel");
            versionLabel.Name = "versionLabel";
            // 
            // nameLabel
            // 
            resources.ApplyResources(nameLabel, "nameLabel");
            nameLabel.Name = "nameLabel";
            // 
            // urlLinkLabel
            // 
            resources.ApplyResources(urlLinkLabel, "urlLinkLabel");
            urlLinkLabel.Name = "urlLinkLabel";
            urlLinkLabel.TabStop = true;
            urlLinkLabel.LinkClicked += UrlLinkLabelLinkClicked;
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // descTabPage
            // 
            descTabPage.BackColor = SystemColors.ControlLight;
            descTabPage.BorderStyle = BorderStyle.FixedSingle;
            descTabPage.Controls.Add(descriptionRichTextBox);
            resources.ApplyResources(descTabPage, "descTabPage");
            descTabPage.Name = "descTabPage";
            // 
            // descriptionRichTextBox
            // 
            resources.ApplyResources(descriptionRichTextBox, "descriptionRichTextBox");
            descriptionRichTextBox.Name = "descriptionRichTextBox";
            descriptionRichTextBox.ReadOnly = true;
            // 
            // changelogTabPage
            // 
            changelogTabPage.BackColor = SystemColors.ControlLight;
            changelogTabPage.BorderStyle = BorderStyle.FixedSingle;
            changelogTabPage.Controls.Add(changeLogRichTextBox);
            resources.ApplyResources(changelogTabPage, "changelogTabPage");
            changelogTabPage.Name = "changelogTabPage";
            // 
            // changeLogRichTextBox
            // 
            resources.ApplyResources(changeLogRichTextBox, "changeLogRichTextBox");
            changeLogRichTextBox.Name = "changeLogRichTextBox";
            changeLogRichTextBox.ReadOnly = true;
            // 
            // bottomRightPanel
            // 
            bottomRightPanel.Controls.Add(ComponentDataGridView);
            resources.ApplyResources(bottomRightPanel, "bottomRightPanel");
            bottomRightPanel.Name = "bottomRightPanel";
            // 
            // ComponentDataGridView
            // 
            ComponentDataGridView.AllowUserToAddRows = false;
            ComponentDataGridView.AllowUserToDeleteRows = false;
            ComponentDataGridView.BackgroundColor = SystemColors.Control;
            ComponentDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            ComponentDataGridView.Columns.AddRange(new DataGridViewColumn[] {ActionColumn, StatusColumn, FileColumn});
            resources.ApplyResources(ComponentDataGridView, "ComponentDataGridView");
            ComponentDataGridView.Name = "ComponentDataGridView";
            ComponentDataGridView.ReadOnly = true;
            ComponentDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // 
            // ActionColumn
            // 
            ActionColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ActionColumn.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(ActionColumn, "ActionColumn");
            ActionColumn.Name = "ActionColumn";
            ActionColumn.ReadOnly = true;
            ActionColumn.Resizable = DataGridViewTriState.True;
            // 
            // StatusColumn
            // 
            resources.ApplyResources(StatusColumn, "StatusColumn");
            StatusColumn.Name = "StatusColumn";
            StatusColumn.ReadOnly = true;
            // 
            // FileColumn
            // 
            FileColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            FileColumn.FillWeight = 500F;
            resources.ApplyResources(FileColumn, "FileColumn");
            FileColumn.Name = "FileColumn";
            FileColumn.ReadOnly = true;
            // 
            // mainStatusStrip
            // 
            mainStatusStrip.BackColor = SystemColors.ScrollBar;
            mainStatusStrip.Items.AddRange(new ToolStripItem[] {toolStripStatusLabel, toolStripProgressBar1});
            resources.ApplyResources(mainStatusStrip, "mainStatusStrip");
            mainStatusStrip.Name = "mainStatusStrip";
            // 
            // toolStripStatusLabel
            // 
            toolStripStatusLabel.Name = "toolStripStatusLabel";
            resources.ApplyResources(toolStripStatusLabel, "toolStripStatusLabel");
            // 
            // toolStripProgressBar1
            // 
            resources.ApplyResources(toolStripProgressBar1, "toolStripProgressBar1");
            toolStripProgressBar1.Name = "toolStripProgressBar1";
            // 
            // applicationFolderBrowserDialog
            // 
            resources.ApplyResources(applicationFolderBrowserDialog, "applicationFolderBrowserDialog");
            applicationFolderBrowserDialog.ShowNewFolderButton = false;
            // 
            // mainToolStripMenuItem
            // 
            mainToolStripMenuItem.BackColor = SystemColors.ScrollBar;
            mainToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {addPatchedFolderToolStripMenuItem, deletePatchedFolderToolStripMenuItem, settingsToolStripMenuItem, quitToolStripMenuItem});
            mainToolStripMenuItem.Name = "mainToolStripMenuItem";
            resources.ApplyResources(mainToolStripMenuItem, "mainToolStripMenuItem");
            // 
            // addPatchedFolderToolStripMenuItem
            // 
            resources.ApplyResources(addPatchedFolderToolStripMenuItem, "addPatchedFolderToolStripMenuItem");
            addPatchedFolderToolStripMenuItem.Name = "addPatchedFolderToolStripMenuItem";
            addPatchedFolderToolStripMenuItem.Click += AddPatchedFolderToolStripMenuItemClick;
            // 
            // deletePatchedFolderToolStripMenuItem
            // 
            resources.ApplyResources(deletePatchedFolderToolStripMenuItem, "deletePatchedFolderToolStripMenuItem");
            deletePatchedFolderToolStripMenuItem.Name = "deletePatchedFolderToolStripMenuItem";
            deletePatchedFolderToolStripMenuItem.Click += DeletePatchedFolderToolStripMenuItemClick;
            // 
            // settingsToolStripMenuItem
            // 
            resources.ApplyResources(settingsToolStripMenuItem, "settingsToolStripMenuItem");
            settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            settingsToolStripMenuItem.Click += SettingsToolStripMenuItemClick;
            // 
            // quitToolStripMenuItem
            // 
            resources.ApplyResources(quitToolStripMenuItem, "quitToolStripMenuItem");
            quitToolStripMenuItem.Name = "quitToolStripMenuItem";
            quitToolStripMenuItem.Click += QuitToolStripMenuItemClick;
            // 
            // helpToolStripMenuItem
            // 
            helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {onlineDocumentationToolStripMenuItem, checkUpdatesToolStripMenuItem, aboutToolStripMenuItem});
            helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(helpToolStripMenuItem, "helpToolStripMenuItem");
            // 
            // onlineDocumentationToolStripMenuItem
            // 
            resources.ApplyResources(onlineDocumentationToolStripMenuItem, "onlineDocumentationToolStripMenuItem");
            onlineDocumentationToolStripMenuItem.Name = "onlineDocumentationToolStripMenuItem";
            onlineDocumentationToolStripMenuItem.Click += OnlineDocumentationToolStripMenuItemClick;
            // 
            // checkUpdatesToolStripMenuItem
            // 
            resources.ApplyResources(checkUpdatesToolStripMenuItem, "checkUpdatesToolStripMenuItem");
            checkUpdatesToolStripMenuItem.Name = "checkUpdatesToolStripMenuItem";
            checkUpdatesToolStripMenuItem.Click += CheckUpdatesToolStripMenuItemClick;
            // 
            // aboutToolStripMenuItem
            // 
            resources.ApplyResources(aboutToolStripMenuItem, "aboutToolStripMenuItem");
            aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            aboutToolStripMenuItem.Click += AboutToolStripMenuItemClick;
            // 
            // applicationsComboBox
            // 
            applicationsComboBox.Alignment = ToolStripItemAlignment.Right;
            applicationsComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(applicationsComboBox, "applicationsComboBox");
            applicationsComboBox.Name = "applicationsComboBox";
            applicationsComboBox.SelectedIndexChanged += ApplicationsComboBoxSelectedIndexChanged;
            // 
            // mainMenuStrip
            // 
            mainMenuStrip.BackColor = SystemColors.ScrollBar;
            mainMenuStrip.Items.AddRange(new ToolStripItem[] {mainToolStripMenuItem, toolsToolStripMenuItem, helpToolStripMenuItem, applicationsComboBox});
            resources.ApplyResources(mainMenuStrip, "mainMenuStrip");
            mainMenuStrip.Name = "mainMenuStrip";
            // 
            // toolsToolStripMenuItem
            // 
            toolsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {createModToolStripMenuItem, modsOwnershipToolStripMenuItem});
            toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            resources.ApplyResources(toolsToolStripMenuItem, "toolsToolStripMenuItem");
            // 
            // createModToolStripMenuItem
            // 
            resources.ApplyResources(createModToolStripMenuItem, "createModToolStripMenuItem");
            createModToolStripMenuItem.Name = "createModToolStripMenuItem";
            createModToolStripMenuItem.Click += CreateModToolStripMenuItemClick;
            // 
            // modsOwnershipToolStripMenuItem
            // 
            resources.ApplyResources(modsOwnershipToolStripMenuItem, "modsOwnershipToolStripMenuItem");
            modsOwnershipToolStripMenuItem.Name = "modsOwnershipToolStripMenuItem";
            modsOwnershipToolStripMenuItem.Click += ModsOwnershipToolStripMenuItemClick;
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.ControlDark;
            Controls.Add(mainSplitContainer);
            Controls.Add(mainMenuStrip);
            MainMenuStrip = mainMenuStrip;
            Name = "MainForm";
            mainSplitContainer.Panel1.ResumeLayout(false);
            mainSplitContainer.Panel2.ResumeLayout(false);
            mainSplitContainer.Panel2.PerformLayout();
            ((ISupportInitialize)(mainSplitContainer)).EndInit();
            mainSplitContainer.ResumeLayout(false);
            leftSplitContainer.Panel1.ResumeLayout(false);
            leftSplitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(leftSplitContainer)).EndInit();
            leftSplitContainer.ResumeLayout(false);
            topLeftPanel.ResumeLayout(false);
            filtersGroupBox.ResumeLayout(false);
            bottomLeftPanel.ResumeLayout(false);
            modsGroupBox.ResumeLayout(false);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(splitContainer1)).EndInit();
            splitContainer1.ResumeLayout(false);
            topRightPanel.ResumeLayout(false);
            rightTabControl.ResumeLayout(false);
            infoTabPage.ResumeLayout(false);
            descTabPage.ResumeLayout(false);
            changelogTabPage.ResumeLayout(false);
            bottomRightPanel.ResumeLayout(false);
            ((ISupportInitialize)(ComponentDataGridView)).EndInit();
            mainStatusStrip.ResumeLayout(false);
            mainStatusStrip.PerformLayout();
            mainMenuStrip.ResumeLayout(false);
            mainMenuStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Cancelling the folder dialog changes nothing; a chosen folder goes through
        /// AddApplication, which ignores it if it no longer exists.
        /// </summary>
        private void AddPatchedFolderToolStripMenuItemClick(object sender, EventArgs e) {
            DialogResult result = applicationFolderBrowserDialog.ShowDialog();

            if (result == DialogResult.OK) {
                AddApplication(applicationFolderBrowserDialog.SelectedPath);
            }
        }

        private void QuitToolStripMenuItemClick(object sender, EventArgs e) {
            // Disposing the main form closes it and ends the message loop.
            Dispose();
        }
    }
}
