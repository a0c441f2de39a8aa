namespace OutlookAddInForTB
{
    partial class ConfigurationOptionsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.usernameLabel = new System.Windows.Forms.Label();
            this.usernameTextBox = new System.Windows.Forms.TextBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.sitePathLabel = new System.Windows.Forms.Label();
            this.sitePathTextBox = new System.Windows.Forms.TextBox();
            this.statusPictureBox = new System.Windows.Forms.PictureBox();
            this.errorLabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.usernameLabel.Location = new System.Drawing.Point(12, 15);
            this.usernameLabel.Size = new System.Drawing.Size(80, 20);
            this.usernameLabel.Text = "User name:";
            this.usernameTextBox.Location = new System.Drawing.Point(100, 12);
            this.usernameTextBox.Size = new System.Drawing.Size(260, 20);
            this.passwordLabel.Location = new System.Drawing.Point(12, 45);
            this.passwordLabel.Size = new System.Drawing.Size(80, 20);
            this.passwordLabel.Text = "Password:";
            this.passwordTextBox.Location = new System.Drawing.Point(100, 42);
            this.passwordTextBox.Size = new System.Drawing.Size(260, 20);
            this.passwordTextBox.UseSystemPasswordChar = true;
            this.sitePathLabel.Location = new System.Drawing.Point(12, 75);
            this.sitePathLabel.Size = new System.Drawing.Size(80, 20);
            this.sitePathLabel.Text = "Site / Path:";
            this.sitePathTextBox.Location = new System.Drawing.Point(100, 72);
            this.sitePathTextBox.Size = new System.Drawing.Size(260, 20);
            this.statusPictureBox.Location = new System.Drawing.Point(12, 105);
            this.statusPictureBox.Size = new System.Drawing.Size(16, 16);
            this.errorLabel.ForeColor = System.Drawing.Color.Red;
            this.errorLabel.Location = new System.Drawing.Point(34, 105);
            this.errorLabel.Size = new System.Drawing.Size(326, 40);
            this.okButton.Location = new System.Drawing.Point(204, 150);
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(285, 150);
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.Text = "Cancel";
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(372, 185);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.usernameLabel, this.usernameTextBox, this.passwordLabel, this.passwordTextBox,
                this.sitePathLabel, this.sitePathTextBox, this.statusPictureBox, this.errorLabel,
                this.okButton, this.cancelButton});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label usernameLabel;
        private System.Windows.Forms.TextBox usernameTextBox;
        private System.Windows.Forms.Label passwordLabel;
        private System.Windows.Forms.TextBox passwordTextBox;
        private System.Windows.Forms.Label sitePathLabel;
        private System.Windows.Forms.TextBox sitePathTextBox;
        private System.Windows.Forms.PictureBox statusPictureBox;
        private System.Windows.Forms.Label errorLabel;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
