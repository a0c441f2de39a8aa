/*
 * Options dialog for the back-office credentials. It shows the stored user name, decrypted
 * password and site / path. On OK it checks that all three are filled, stores them with the
 * password encrypted, saves the settings and has the add-in authenticate them. Meanwhile it shows
 * a spinner, then a green tick, or a red cross with the error. The dialog closes with OK only
 * after authentication succeeds; any failure leaves it open.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using OutlookAddInForTB.Properties;
using OutlookAddInForTB.Utils;

namespace OutlookAddInForTB
{
    /// <summary>
    /// Takes the user name, password and site / path, saves them and verifies them with the back office.
    /// </summary>
    public partial class ConfigurationOptionsForm : Form
    {
        public ConfigurationOptionsForm()
        {
            InitializeComponent();
            Text = TBOutlookAddin.BrandName + " Options";
            usernameTextBox.Text = Settings.Default.Username;
            // An empty stored password is not decrypted, so the box stays blank.
            if (!string.IsNullOrEmpty(Settings.Default.Password))
            {
                passwordTextBox.Text = Cryptography.Decrypt(Settings.Default.Password);
            }
            sitePathTextBox.Text = Settings.Default.SitePath;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(usernameTextBox.Text) || string.IsNullOrWhiteSpace(passwordTextBox.Text))
                {
                    throw new OutlookAddInException(TBOutlookAddInErrors.MissingUsrPwd, true);
                }
                if (string.IsNullOrWhiteSpace(sitePathTextBox.Text))
                {
                    throw new OutlookAddInException(TBOutlookAddInErrors.MissingSitePath, true);
                }
                Settings.Default.Username = usernameTextBox.Text.Trim();
                // The user name and site / path are trimmed, but the password is encrypted exactly
                // as typed, spaces included.
                Settings.Default.Password = Cryptography.Encrypt(passwordTextBox.Text);
                Settings.Default.SitePath = sitePathTextBox.Text.Trim();
                // For PRINOZA the site / path must be an existing folder this user may list; for
                // any other product it is not checked here.
                if (TBOutlookAddin.ActiveProduct == TBOutlookAddin.Product.PRINOZA)
                {
                    CheckEmailsDir(Settings.Default.SitePath);
                }
                Settings.Default.Save();

                // ShowStatus calls Refresh to repaint at once, so the spinner is visible while the
                // blocking authentication call runs on this UI thread.
                ShowStatus(Resources.processingAnim, string.Empty);
                Globals.TBOutlookAddin.AuthenticateStoredConfigOptions();
                ShowStatus(Resources.greenTick, string.Empty);
                DialogResult = DialogResult.OK;
            }
            catch (Exception exc)
            {
                // Details that were refused before they were saved are not kept
                Settings.Default.Reload();
                ShowStatus(Resources.redX, exc.Message);
                TBOutlookAddInErrors.WriteToLog(exc);
            }
        }

        private static void CheckEmailsDir(string path)
        {
            if (!Directory.Exists(path))
            {
                throw new OutlookAddInException(TBOutlookAddInErrors.InvalidSitePath, true);
            }
            try
            {
                Directory.GetFiles(path);
            }
            catch (UnauthorizedAccessException exc)
            {
                throw new OutlookAddInException(TBOutlookAddInErrors.UnauthorizedAccess, exc, true);
            }
        }

        private void ShowStatus(Image statusImage, string message)
        {
            statusPictureBox.Image = statusImage;
            errorLabel.Text = message;
            Refresh();
        }
    }
}
