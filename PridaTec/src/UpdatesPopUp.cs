/*
 * A fixed message dialog with a single OK button, which returns DialogResult.OK and closes it; it
 * carries no version details.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PridaTec {
    /// <summary>
    ///     Opened by checkUpdates when a newer version of PridaTec is available.
    /// </summary>
    public class UpdatesPopUp : Form {
        private Label messageLabel;
        private Button okButton;

        public UpdatesPopUp() {
            InitializeComponent();
        }

        private void InitializeComponent() {
            messageLabel = new Label();
            okButton = new Button();
            SuspendLayout();
            // 
            // messageLabel
            // 
            messageLabel.Location = new Point(12, 20);
            messageLabel.Name = "messageLabel";
            messageLabel.Size = new Size(320, 40);
            messageLabel.Text = "A newer version of PridaTec is available.";
            messageLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // okButton
            // 
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new Point(132, 70);
            okButton.Name = "okButton";
            okButton.Size = new Size(80, 28);
            okButton.Text = "OK";
            okButton.UseVisualStyleBackColor = true;
            // 
            // UpdatesPopUp
            // 
            AcceptButton = okButton;
            ClientSize = new Size(344, 110);
            Controls.Add(messageLabel);
            Controls.Add(okButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "UpdatesPopUp";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Updates";
            ResumeLayout(false);
        }
    }
}
