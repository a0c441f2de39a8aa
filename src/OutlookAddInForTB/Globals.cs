/*
 * Static access points for the Outlook tools factory and the add-in object the forms use.
 */
namespace OutlookAddInForTB
{
    internal sealed partial class Globals
    {
        private Globals()
        {
        }

        internal static Microsoft.Office.Tools.Outlook.Factory Factory { get; set; }

        internal static TBOutlookAddin TBOutlookAddin { get; set; }
    }
}
