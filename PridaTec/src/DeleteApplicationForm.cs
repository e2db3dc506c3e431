/*
 * Lists the application folders that ModHelper returns. Delete removes the selected one by its
 * Value and then reloads the list, and with nothing selected it does nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ElriVel.model;
using ElriVel.utils;

namespace PridaTec {
    /// <summary>
    ///     Main > Delete patched folder: lists the registered folders and removes the selected one.
    /// </summary>
    public class DeleteApplicationForm : Form {
        private ListBox applicationsListBox;
        private Button deleteButton;
        private Button closeButton;

        public DeleteApplicationForm() {
            InitializeComponent();
            LoadApplications();
        }

        /// <summary>
        /// Clearing first lets the same method reload after a delete without listing any folder
        /// twice.
        /// </summary>
        private void LoadApplications() {
            applicationsListBox.Items.Clear();
            applicationsListBox.Items.AddRange(ModHelper.Instance.getApplications());
        }

        private void DeleteButtonClick(object sender, EventArgs e) {
            var item = applicationsListBox.SelectedItem as ApplicationItem;
            if (item != null) {
                ModHelper.Instance.DeleteApplication(item.Value);
                LoadApplications();
            }
        }

        private void InitializeComponent() {
            applicationsListBox = new ListBox();
            deleteButton = new Button();
            closeButton = new Button();
            SuspendLayout();
            // 
            // applicationsListBox
            // 
            applicationsListBox.Location = new Point(12, 12);
            applicationsListBox.Name = "applicationsListBox";
            applicationsListBox.Size = new Size(460, 160);
            // 
            // deleteButton
            // 
            deleteButton.Location = new Point(286, 182);
            deleteButton.Name = "deleteButton";
            deleteButton.Size = new Size(90, 28);
            deleteButton.Text = "Delete";
            deleteButton.UseVisualStyleBackColor = true;
            deleteButton.Click += DeleteButtonClick;
            // 
            // closeButton
            // 
            closeButton.DialogResult = DialogResult.Cancel;
            closeButton.Location = new Point(382, 182);
            closeButton.Name = "closeButton";
            closeButton.Size = new Size(90, 28);
            closeButton.Text = "Close";
            closeButton.UseVisualStyleBackColor = true;
            // 
            // DeleteApplicationForm
            // 
            CancelButton = closeButton;
            ClientSize = new Size(484, 222);
            Controls.Add(applicationsListBox);
            Controls.Add(deleteButton);
            Controls.Add(closeButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DeleteApplicationForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Delete patched folder";
            ResumeLayout(false);
        }
    }
}
