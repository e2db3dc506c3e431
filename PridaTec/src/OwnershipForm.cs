/*
 * Shows file ownership as a tree with an Installed root and a Not installed root. Under each root
 * there is one node per mod archive, holding that mod's files. GetModNode creates a mod node the
 * first time that mod appears under a root and reuses it after that.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ElriVel.model;

namespace PridaTec {
    /// <summary>
    ///     Tools > Mods ownership: each installed file under the archive that owns it, and the files of
    ///     each mod that is not installed under its archive.
    /// </summary>
    public class OwnershipForm : Form {
        private Button closeButton;
        private TreeView ownershipTreeView;

        public OwnershipForm(Dictionary<string, string[]> componentSha1, Dictionary<string, List<string>> uninstComponentSha1,
                             Dictionary<string, Mod> mods) {
            InitializeComponent();
            var installedNode = ownershipTreeView.Nodes.Add("Installed");
            var uninstalledNode = ownershipTreeView.Nodes.Add("Not installed");
            // componentSha1 maps a component to [owning archive SHA1, file].
            foreach (KeyValuePair<string, string[]> x in componentSha1) {
                // The mods dictionary is keyed by archive SHA1, so a component whose owner is not
                // in mods throws KeyNotFoundException here.
                GetModNode(installedNode, mods[x.Value[0]]).Nodes.Add(x.Value[1]);
            }
            // Here the key is the mod's SHA1 itself and the value is the list of files that mod
            // would write.
            foreach (KeyValuePair<string, List<string>> x in uninstComponentSha1) {
                TreeNode modNode = GetModNode(uninstalledNode, mods[x.Key]);
                foreach (string file in x.Value) {
                    modNode.Nodes.Add(file);
                }
            }
            // Expanding after all nodes are added shows every file without any clicks.
            ownershipTreeView.ExpandAll();
        }

        /// <summary>
        /// Child nodes are keyed by the mod's SHA1 and labelled with its archive path, so a mod
        /// with several files gets one node per root; the same mod can appear once under each root.
        /// </summary>
        private TreeNode GetModNode(TreeNode parent, Mod mod) {
            TreeNode node = parent.Nodes[mod.GetSHA1()];
            if (node == null) {
                node = parent.Nodes.Add(mod.GetSHA1(), mod.ArchiveFile);
            }
            return node;
        }

        private void InitializeComponent() {
            closeButton = new Button();
            ownershipTreeView = new TreeView();
            SuspendLayout();
            // 
            // ownershipTreeView
            // 
            ownershipTreeView.Dock = DockStyle.Fill;
            ownershipTreeView.Name = "ownershipTreeView";
            // 
            // closeButton
            // 
            closeButton.DialogResult = DialogResult.Cancel;
            closeButton.Dock = DockStyle.Bottom;
            closeButton.Name = "closeButton";
            closeButton.Size = new Size(700, 28);
            closeButton.Text = "Close";
            closeButton.UseVisualStyleBackColor = true;
            // 
            // OwnershipForm
            // 
            CancelButton = closeButton;
            ClientSize = new Size(700, 450);
            Controls.Add(ownershipTreeView);
            Controls.Add(closeButton);
            Name = "OwnershipForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Mods ownership";
            ResumeLayout(false);
        }
    }
}
