/*
 * Builds a mod archive from a folder of files. Browse fills the source box, and Create checks that
 * a name was given and that the source folder exists, then copies the text boxes into a ModInfo.
 * It passes that ModInfo, with the description and changelog text, to CreateMod. CreateMod stages
 * the files and metadata in a temp folder and compresses that folder into the configured data
 * folder, and the message box reports the archive path. CreateMod needs no open form, so it can be
 * called on a fresh instance.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ElriVel.model;
using ElriVel.utils;
using Newtonsoft.Json;

namespace PridaTec {
    /// <summary>
    ///     Tools > Create mod: writes &lt;data folder&gt;\&lt;name&gt;.zip from a source folder, with the
    ///     mod's info, description and changelog under .metadata.
    /// </summary>
    public class CreateModForm : Form {
        private Label sourceLabel;
        private TextBox sourceTextBox;
        private Button browseButton;
        private Label nameLabel;
        private TextBox nameTextBox;
        private Label versionLabel;
        private TextBox versionTextBox;
        private Label authorLabel;
        private TextBox authorTextBox;
        private Label organizationLabel;
        private TextBox organizationTextBox;
        private Label applicationLabel;
        private TextBox applicationTextBox;
        private Label updateUrlLabel;
        private TextBox updateUrlTextBox;
        private Label descriptionLabel;
        private RichTextBox descriptionRichTextBox;
        private Label changelogLabel;
        private RichTextBox changelogRichTextBox;
        private Button createButton;
        private Button closeButton;
        private FolderBrowserDialog sourceFolderBrowserDialog;

        public CreateModForm() {
            InitializeComponent();
        }

        /// <summary>
        ///     Copies sourceDir into a staging folder named like the mod, writes the .metadata files beside
        ///     its content and zips it into the data folder.
        /// </summary>
        /// <returns>the archive written</returns>
        public string CreateMod(string sourceDir, ModInfo info, string description, string changelog) {
            // A random name under the temp folder keeps two runs from sharing a staging folder;
            // the mod's files go one level down, in a folder named info.Name, and it is this outer
            // folder that gets compressed.
            string stagingDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            DirectoryInfo modDir = Directory.CreateDirectory(Path.Combine(stagingDir, info.Name));
            FileHelper.Instance.CopyFilesRecursively(new DirectoryInfo(sourceDir), modDir);
            string metadataDir = modDir.CreateSubdirectory(".metadata").FullName;
            // info.txt holds the ModInfo as JSON written by Newtonsoft, while description.txt and
            // changelog.txt hold the raw text as entered.
            File.WriteAllText(Path.Combine(metadataDir, "info.txt"), JsonConvert.SerializeObject(info));
            File.WriteAllText(Path.Combine(metadataDir, "description.txt"), description);
            File.WriteAllText(Path.Combine(metadataDir, "changelog.txt"), changelog);

            // The archive is named after the mod alone, so a name of "made" gives <data
            // folder>\made.zip, whatever the source folder is called.
            string archive = Path.Combine(Config.Instance.GetDataDir(), info.Name + ".zip");
            FileHelper.Instance.Compress(stagingDir, archive);
            // The staging folder is removed only after Compress returns; an exception in any
            // earlier step skips this delete and leaves the folder in temp.
            Directory.Delete(stagingDir, true);
            return archive;
        }

        private void CreateButtonClick(object sender, EventArgs e) {
            // These two fields are the only ones checked; version, author, organization,
            // application and update URL may stay empty and are written as they are.
            if (nameTextBox.Text.Length == 0 || !Directory.Exists(sourceTextBox.Text)) {
                MessageBox.Show("The mod needs a name and an existing source folder: nothing was written.",
                    "Create mod", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            var info = new ModInfo(null);
            info.Name = nameTextBox.Text;
            info.Version = versionTextBox.Text;
            info.Author = authorTextBox.Text;
            info.Organization = organizationTextBox.Text;
            info.Application = applicationTextBox.Text;
            info.UpdateUrl = updateUrlTextBox.Text;
            // The copy and compression run on the UI thread, so the form stops responding until
            // the archive is written.
            string archive = CreateMod(sourceTextBox.Text, info, descriptionRichTextBox.Text, changelogRichTextBox.Text);
            MessageBox.Show("The mod was written to '" + archive + "'.", "Create mod", MessageBoxButtons.OK,
                MessageBoxIcon.Information);
        }

        private void BrowseButtonClick(object sender, EventArgs e) {
            // Passing this form as owner keeps the folder dialog in front of it; cancelling leaves
            // the source box unchanged.
            if (sourceFolderBrowserDialog.ShowDialog(this) == DialogResult.OK) {
                sourceTextBox.Text = sourceFolderBrowserDialog.SelectedPath;
            }
        }

        private void InitializeComponent() {
            sourceLabel = new Label();
            sourceTextBox = new TextBox();
            browseButton = new Button();
            nameLabel = new Label();
            nameTextBox = new TextBox();
            versionLabel = new Label();
            versionTextBox = new TextBox();
            authorLabel = new Label();
            authorTextBox = new TextBox();
            organizationLabel = new Label();
            organizationTextBox = new TextBox();
            applicationLabel = new Label();
            applicationTextBox = new TextBox();
            updateUrlLabel = new Label();
            updateUrlTextBox = new TextBox();
            descriptionLabel = new Label();
            descriptionRichTextBox = new RichTextBox();
            changelogLabel = new Label();
            changelogRichTextBox = new RichTextBox();
            createButton = new Button();
            closeButton = new Button();
            sourceFolderBrowserDialog = new FolderBrowserDialog();
            SuspendLayout();
            // 
            // sourceLabel
            // 
            sourceLabel.Location = new Point(12, 15);
            sourceLabel.Name = "sourceLabel";
            sourceLabel.Size = new Size(100, 20);
            sourceLabel.Text = "Source folder:";
            // 
            // sourceTextBox
            // 
            sourceTextBox.Location = new Point(115, 12);
            sourceTextBox.Name = "sourceTextBox";
            sourceTextBox.Size = new Size(380, 23);
            // 
            // browseButton
            // 
            browseButton.Location = new Point(501, 10);
            browseButton.Name = "browseButton";
            browseButton.Size = new Size(75, 26);
            browseButton.Text = "Browse...";
            browseButton.UseVisualStyleBackColor = true;
            browseButton.Click += BrowseButtonClick;
            // 
            // nameLabel
            // 
            nameLabel.Location = new Point(12, 45);
            nameLabel.Name = "nameLabel";
            nameLabel.Size = new Size(100, 20);
            nameLabel.Text = "Name:";
            // 
            // nameTextBox
            // 
            nameTextBox.Location = new Point(115, 42);
            nameTextBox.Name = "nameTextBox";
            nameTextBox.Size = new Size(461, 23);
            // 
            // versionLabel
            // 
            versionLabel.Location = new Point(12, 75);
            versionLabel.Name = "versionLabel";
            versionLabel.Size = new Size(100, 20);
            versionLabel.Text = "Version:";
            // 
            // versionTextBox
            // 
            versionTextBox.Location = new Point(115, 72);
            versionTextBox.Name = "versionTextBox";
            versionTextBox.Size = new Size(461, 23);
            // 
            // authorLabel
            // 
            authorLabel.Location = new Point(12, 105);
            authorLabel.Name = "authorLabel";
            authorLabel.Size = new Size(100, 20);
            authorLabel.Text = "Author:";
            // 
            // authorTextBox
            // 
            authorTextBox.Location = new Point(115, 102);
            authorTextBox.Name = "authorTextBox";
            authorTextBox.Size = new Size(461, 23);
            // 
            // organizationLabel
            // 
            organizationLabel.Location = new Point(12, 135);
            organizationLabel.Name = "organizationLabel";
            organizationLabel.Size = new Size(100, 20);
            organizationLabel.Text = "Organization:";
            // 
            // organizationTextBox
            // 
            organizationTextBox.Location = new Point(115, 132);
            organizationTextBox.Name = "organizationTextBox";
            organizationTextBox.Size = new Size(461, 23);
            // 
            // applicationLabel
            // 
            applicationLabel.Location = new Point(12, 165);
            applicationLabel.Name = "applicationLabel";
            applicationLabel.Size = new Size(100, 20);
            applicationLabel.Text = "Application:";
            // 
            // applicationTextBox
            // 
            applicationTextBox.Location = new Point(115, 162);
            applicationTextBox.Name = "applicationTextBox";
            applicationTextBox.Size = new Size(461, 23);
            // 
            // updateUrlLabel
            // 
            updateUrlLabel.Location = new Point(12, 195);
            updateUrlLabel.Name = "updateUrlLabel";
            updateUrlLabel.Size = new Size(100, 20);
            updateUrlLabel.Text = "Update URL:";
            // 
            // updateUrlTextBox
            // 
            updateUrlTextBox.Location = new Point(115, 192);
            updateUrlTextBox.Name = "updateUrlTextBox";
            updateUrlTextBox.Size = new Size(461, 23);
            // 
            // descriptionLabel
            // 
            descriptionLabel.Location = new Point(12, 225);
            descriptionLabel.Name = "descriptionLabel";
            descriptionLabel.Size = new Size(100, 20);
            descriptionLabel.Text = "Description:";
            // 
            // descriptionRichTextBox
            // 
            descriptionRichTextBox.Location = new Point(115, 222);
            descriptionRichTextBox.Name = "descriptionRichTextBox";
            descriptionRichTextBox.Size = new Size(461, 80);
            // 
            // changelogLabel
            // 
            changelogLabel.Location = new Point(12, 311);
            changelogLabel.Name = "changelogLabel";
            changelogLabel.Size = new Size(100, 20);
            changelogLabel.Text = "Changelog:";
            // 
            // changelogRichTextBox
            // 
            changelogRichTextBox.Location = new Point(115, 308);
            changelogRichTextBox.Name = "changelogRichTextBox";
            changelogRichTextBox.Size = new Size(461, 80);
            // 
            // createButton
            // 
            createButton.Location = new Point(405, 398);
            createButton.Name = "createButton";
            createButton.Size = new Size(80, 28);
            createButton.Text = "Create";
            createButton.UseVisualStyleBackColor = true;
            createButton.Click += CreateButtonClick;
            // 
            // closeButton
            // 
            closeButton.DialogResult = DialogResult.Cancel;
            closeButton.Location = new Point(496, 398);
            closeButton.Name = "closeButton";
            closeButton.Size = new Size(80, 28);
            closeButton.Text = "Close";
            closeButton.UseVisualStyleBackColor = true;
            // 
            // sourceFolderBrowserDialog
            // 
            sourceFolderBrowserDialog.Description = "Select the folder that holds the mod's files";
            // 
            // CreateModForm
            // 
            CancelButton = closeButton;
            ClientSize = new Size(588, 438);
            Controls.Add(sourceLabel);
            Controls.Add(sourceTextBox);
            Controls.Add(browseButton);
            Controls.Add(nameLabel);
            Controls.Add(nameTextBox);
            Controls.Add(versionLabel);
            Controls.Add(versionTextBox);
            Controls.Add(authorLabel);
            Controls.Add(authorTextBox);
            Controls.Add(organizationLabel);
            Controls.Add(organizationTextBox);
            Controls.Add(applicationLabel);
            Controls.Add(applicationTextBox);
            Controls.Add(updateUrlLabel);
            Controls.Add(updateUrlTextBox);
            Controls.Add(descriptionLabel);
            Controls.Add(descriptionRichTextBox);
            Controls.Add(changelogLabel);
            Controls.Add(changelogRichTextBox);
            Controls.Add(createButton);
            Controls.Add(closeButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CreateModForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Create mod";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
