/*
 * Dialog for choosing which booking a mail is filed into. It starts with the booking number the
 * add-in last held. On OK it checks that the number is present, parses as an int and exists in the
 * back office, then writes the number and the Completed flag back to the shared add-in object and
 * closes with OK. Any failure leaves the dialog open, with the message shown in red and logged.
 */
using System;
using System.Windows.Forms;
using OutlookAddInForTB.Properties;
using OutlookAddInForTB.Utils;
using SelleNo.Outlook;

namespace OutlookAddInForTB
{
    /// <summary>
    /// Confirms the booking number the mail is filed into, and whether that booking is completed.
    /// </summary>
    public partial class AddToBookingForm : Form
    {
        public AddToBookingForm()
        {
            InitializeComponent();
            Text = TBOutlookAddin.BrandName;
            // A held number of 0 is not shown, so the box starts empty.
            if (Globals.TBOutlookAddin.PaxFileNumber != 0)
            {
                bookingNumberTextBox.Text = Globals.TBOutlookAddin.PaxFileNumber.ToString();
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                string bookingNumberText = bookingNumberTextBox.Text.Trim();
                if (bookingNumberText == string.Empty)
                {
                    throw new OutlookAddInException(TBOutlookAddInErrors.MissingPaxfileNumber, true);
                }
                int bookingNumber;
                // A number that fails to parse, such as "12a" or one beyond int range, gets the
                // same error as a booking the back office does not know. The back-office lookup
                // runs only after a successful parse.
                if (!int.TryParse(bookingNumberText, out bookingNumber) || !IsPaxFileExists(bookingNumber))
                {
                    throw new OutlookAddInException(TBOutlookAddInErrors.InvalidPaxfileNumber, true);
                }
                Globals.TBOutlookAddin.PaxFileNumber = bookingNumber;
                Globals.TBOutlookAddin.IsPaxFileCompleted = completedCheckBox.Checked;
                DialogResult = DialogResult.OK;
            }
            catch (Exception exc)
            {
                errorLabel.Text = exc.Message;
                TBOutlookAddInErrors.WriteToLog(exc);
            }
        }

        private static bool IsPaxFileExists(int bookingNumber)
        {
            using (IExternalService externalSvc = ExternalServiceFactory.Create(TBOutlookAddin.ActiveProduct, Settings.Default.SitePath))
            {
                return externalSvc.IsPaxFileExistsSvc(Settings.Default.Username, Cryptography.Decrypt(Settings.Default.Password), bookingNumber);
            }
        }
    }
}
