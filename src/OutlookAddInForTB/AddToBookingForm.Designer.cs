namespace OutlookAddInForTB
{
    partial class AddToBookingForm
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
            this.bookingNumberLabel = new System.Windows.Forms.Label();
            this.bookingNumberTextBox = new System.Windows.Forms.TextBox();
            this.completedCheckBox = new System.Windows.Forms.CheckBox();
            this.errorLabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.bookingNumberLabel.Location = new System.Drawing.Point(12, 15);
            this.bookingNumberLabel.Size = new System.Drawing.Size(100, 20);
            this.bookingNumberLabel.Text = "Booking number:";
            this.bookingNumberTextBox.Location = new System.Drawing.Point(120, 12);
            this.bookingNumberTextBox.Size = new System.Drawing.Size(150, 20);
            this.completedCheckBox.Location = new System.Drawing.Point(120, 40);
            this.completedCheckBox.Size = new System.Drawing.Size(150, 20);
            this.completedCheckBox.Text = "Completed";
            this.errorLabel.ForeColor = System.Drawing.Color.Red;
            this.errorLabel.Location = new System.Drawing.Point(12, 68);
            this.errorLabel.Size = new System.Drawing.Size(258, 40);
            this.okButton.Location = new System.Drawing.Point(114, 112);
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(195, 112);
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.Text = "Cancel";
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(282, 147);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.bookingNumberLabel, this.bookingNumberTextBox, this.completedCheckBox,
                this.errorLabel, this.okButton, this.cancelButton});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label bookingNumberLabel;
        private System.Windows.Forms.TextBox bookingNumberTextBox;
        private System.Windows.Forms.CheckBox completedCheckBox;
        private System.Windows.Forms.Label errorLabel;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
