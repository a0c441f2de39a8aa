/*
 * Ribbon callback object that Office loads through IRibbonExtensibility. For each ribbon id it
 * returns the embedded XML resource named after that id, and the button callbacks named in that
 * XML forward to the add-in object. The add-to-booking callback first checks and authenticates the
 * stored options, so a missing or refused setting stops it before any filing and is shown as a
 * warning box.
 */
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Office.Core;
using OutlookAddInForTB.Properties;
using OutlookAddInForTB.Utils;
using stdole;

namespace OutlookAddInForTB
{
    /// <summary>
    /// The add-in's ribbon buttons: Ribbons\&lt;ribbon id&gt;.xml for each Outlook ribbon it extends, and their callbacks.
    /// </summary>
    [ComVisible(true)]
    public class RibbonsUI : IRibbonExtensibility
    {
        public string GetCustomUI(string ribbonID)
        {
            Stream ribbonXml = Assembly.GetExecutingAssembly().GetManifestResourceStream("OutlookAddInForTB.Ribbons." + ribbonID + ".xml");
            // A ribbon id with no embedded XML gets null, so nothing is added to that ribbon.
            if (ribbonXml == null)
            {
                return null;
            }
            using (var reader = new StreamReader(ribbonXml))
            {
                return reader.ReadToEnd();
            }
        }

        // Add to booking, and Send and add
        public void AddToBookingButton_Click(IRibbonControl control)
        {
            try
            {
                Globals.TBOutlookAddin.CheckStoredConfigOptions();
                Globals.TBOutlookAddin.AuthenticateStoredConfigOptions();
                Globals.TBOutlookAddin.AddToBooking(control);
            }
            catch (OutlookAddInException exc)
            {
                MessageBox.Show(exc.Message, TBOutlookAddin.BrandName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                TBOutlookAddInErrors.WriteToLog(exc);
            }
        }

        public void ViewInSelleNoButton_Click(IRibbonControl control)
        {
            Globals.TBOutlookAddin.ViewInSelleNoButton_Click(control);
        }

        public IPictureDisp GetButtonImage(IRibbonControl control)
        {
            switch (control.Id)
            {
                case "SendAndAddButton":
                    return ConvertImage.GetImage(Resources.TB_Send);
                case "ViewInSelleNoButton":
                    return ConvertImage.GetImage(Resources.TB_envelopeArrowIcon);
                // Any other control id gets the plain arrow icon.
                default:
                    return ConvertImage.GetImage(Resources.TB_arrowIcon);
            }
        }
    }
}
