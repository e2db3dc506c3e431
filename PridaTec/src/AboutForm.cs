/*
 * A fixed-size About dialog whose label shows the application's product name and version as "Name
 * vVersion"; OK, which is also the accept button, closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PridaTec {
    /// <summary>
    ///     Help > About: product name and version.
    /// </summary>
    public class AboutForm : Form {
        private Label productLabel;
        private Button okButton;

        public AboutForm() {
            InitializeComponent();
            productLabel.Text = Application.ProductName + " v" + Application.ProductVersion;
        }

        private void OkButtonClick(object sender, EventArgs e) {
            Close();
        }

        private void InitializeComponent() {
            productLabel = new Label();
            okButton = new Button();
            SuspendLayout();
            // 
            // productLabel
            // 
            productLabel.Location = new Point(12, 20);
            productLabel.Name = "productLabel";
            productLabel.Size = new Size(270, 40);
            productLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // okButton
            // 
            okButton.Location = new Point(107, 70);
            okButton.Name = "okButton";
            okButton.Size = new Size(80, 28);
            okButton.Text = "OK";
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += OkButtonClick;
            // 
            // AboutForm
            // 
            AcceptButton = okButton;
            ClientSize = new Size(294, 110);
            Controls.Add(productLabel);
            Controls.Add(okButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AboutForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "About";
            ResumeLayout(false);
        }
    }
}
