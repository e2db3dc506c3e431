/*
 * Shows, instead of an install, the files a mod would write that installed mods already own. The
 * constructor turns the collisions dictionary into rows of a read-only grid, and Close or Escape
 * dismisses the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PridaTec {
    /// <summary>
    ///     Opened by Install instead of installing when the mod would write files that an installed mod
    ///     owns: lists each such file with the archive of the mod that installed it.
    /// </summary>
    public class CollisionForm : Form {
        private Button closeButton;
        private Label messageLabel;
        private DataGridView collisionsDataGridView;
        private DataGridViewTextBoxColumn FileColumn;
        private DataGridViewTextBoxColumn ModColumn;

        public CollisionForm(Dictionary<string, string> collisions) {
            InitializeComponent();
            // Each entry becomes one row, with the key in the File column and the value in the
            // Installed by column, following the column order set in InitializeComponent; an empty
            // dictionary leaves the grid empty.
            foreach (KeyValuePair<string, string> x in collisions) {
                collisionsDataGridView.Rows.Add(new object[] {x.Key, x.Value});
            }
        }

        private void CloseButtonClick(object sender, EventArgs e) {
            Close();
        }

        private void InitializeComponent() {
            closeButton = new Button();
            messageLabel = new Label();
            collisionsDataGridView = new DataGridView();
            FileColumn = new DataGridViewTextBoxColumn();
            ModColumn = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(collisionsDataGridView)).BeginInit();
            SuspendLayout();
            // 
            // messageLabel
            // 
            messageLabel.Dock = DockStyle.Top;
            messageLabel.Name = "messageLabel";
            messageLabel.Size = new Size(700, 40);
            messageLabel.Text = "The mod was not installed: these files belong to mods that are already installed.";
            messageLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // collisionsDataGridView
            // 
            collisionsDataGridView.AllowUserToAddRows = false;
            collisionsDataGridView.AllowUserToDeleteRows = false;
            collisionsDataGridView.BackgroundColor = SystemColors.Control;
            collisionsDataGridView.Columns.AddRange(new DataGridViewColumn[] {FileColumn, ModColumn});
            collisionsDataGridView.Dock = DockStyle.Fill;
            collisionsDataGridView.Name = "collisionsDataGridView";
            collisionsDataGridView.ReadOnly = true;
            collisionsDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // 
            // FileColumn
            // 
            FileColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            FileColumn.HeaderText = "File";
            FileColumn.Name = "FileColumn";
            FileColumn.ReadOnly = true;
            // 
            // ModColumn
            // 
            ModColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ModColumn.HeaderText = "Installed by";
            ModColumn.Name = "ModColumn";
            ModColumn.ReadOnly = true;
            // 
            // closeButton
            // 
            closeButton.Dock = DockStyle.Bottom;
            closeButton.Name = "closeButton";
            closeButton.Size = new Size(700, 28);
            closeButton.Text = "Close";
            closeButton.UseVisualStyleBackColor = true;
            closeButton.Click += CloseButtonClick;
            // 
            // CollisionForm
            // 
            CancelButton = closeButton;
            ClientSize = new Size(700, 300);
            Controls.Add(collisionsDataGridView);
            Controls.Add(closeButton);
            Controls.Add(messageLabel);
            Name = "CollisionForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Collisions";
            ((System.ComponentModel.ISupportInitialize)(collisionsDataGridView)).EndInit();
            ResumeLayout(false);
        }
    }
}
