/*
 * Edits two Config values: the mods data folder and the update check at start. The constructor
 * loads both into the controls. OK writes both back and closes. Cancel only sets
 * DialogResult.Cancel and has no handler, so closing any way other than OK writes nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ElriVel.utils;

namespace PridaTec {
    /// <summary>
    ///     Main > Settings: the data folder that holds the mod archives and the update check at start.
    /// </summary>
    public class SettingsForm : Form {
        private Label dataDirLabel;
        private TextBox dataDirTextBox;
        private Button browseButton;
        private CheckBox updatesCheckBox;
        private Button okButton;
        private Button cancelButton;
        private FolderBrowserDialog dataDirFolderBrowserDialog;

        public SettingsForm() {
            InitializeComponent();
            dataDirTextBox.Text = Config.Instance.GetDataDir();
            updatesCheckBox.Checked = Config.Instance.AreUpdatesEnabled();
        }

        private void BrowseButtonClick(object sender, EventArgs e) {
            // Seeding the dialog with the current text opens it at that folder.
            dataDirFolderBrowserDialog.SelectedPath = dataDirTextBox.Text;
            if (dataDirFolderBrowserDialog.ShowDialog(this) == DialogResult.OK) {
                dataDirTextBox.Text = dataDirFolderBrowserDialog.SelectedPath;
            }
        }

        private void OkButtonClick(object sender, EventArgs e) {
            // The path is saved exactly as typed, with no check that it exists.
            Config.Instance.SetDataDir(dataDirTextBox.Text);
            Config.Instance.SetUpdatesEnabled(updatesCheckBox.Checked);
            Close();
        }

        private void InitializeComponent() {
            dataDirLabel = new Label();
            dataDirTextBox = new TextBox();
            browseButton = new Button();
            updatesCheckBox = new CheckBox();
            okButton = new Button();
            cancelButton = new Button();
            dataDirFolderBrowserDialog = new FolderBrowserDialog();
            SuspendLayout();
            // 
            // dataDirLabel
            // 
            dataDirLabel.Location = new Point(12, 15);
            dataDirLabel.Name = "dataDirLabel";
            dataDirLabel.Size = new Size(90, 20);
            dataDirLabel.Text = "Mods folder:";
            // 
            // dataDirTextBox
            // 
            dataDirTextBox.Location = new Point(105, 12);
            dataDirTextBox.Name = "dataDirTextBox";
            dataDirTextBox.Size = new Size(300, 23);
            // 
            // browseButton
            // 
            browseButton.Location = new Point(411, 10);
            browseButton.Name = "browseButton";
            browseButton.Size = new Size(75, 26);
            browseButton.Text = "Browse...";
            browseButton.UseVisualStyleBackColor = true;
            browseButton.Click += BrowseButtonClick;
            // 
            // updatesCheckBox
            // 
            updatesCheckBox.Location = new Point(15, 48);
            updatesCheckBox.Name = "updatesCheckBox";
            updatesCheckBox.Size = new Size(300, 22);
            updatesCheckBox.Text = "Check for updates at start";
            updatesCheckBox.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            okButton.Location = new Point(315, 85);
            okButton.Name = "okButton";
            okButton.Size = new Size(80, 28);
            okButton.Text = "OK";
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += OkButtonClick;
            // 
            // cancelButton
            // 
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(406, 85);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new Size(80, 28);
            cancelButton.Text = "Cancel";
            cancelButton.UseVisualStyleBackColor = true;
            // 
            // dataDirFolderBrowserDialog
            // 
            dataDirFolderBrowserDialog.Description = "Select the folder that holds the mod archives";
            // 
            // SettingsForm
            // 
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(498, 125);
            Controls.Add(dataDirLabel);
            Controls.Add(dataDirTextBox);
            Controls.Add(browseButton);
            Controls.Add(updatesCheckBox);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SettingsForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Settings";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
