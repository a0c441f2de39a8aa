/*
 * Writes the caption and Id of each control on the active explorer's menu bar to a text file and
 * walks popup menus recursively. A popup is written without indentation and followed by its
 * children. A plain control is written with a leading tab.
 */
using Microsoft.Office.Core;
using OutlookAddInForTB;
using System.IO;

namespace SelleNoAddInForOutlook2007
{
    internal class FindControlIDs
    {
        public static void Start()
        {
            // Creates or overwrites the file. The folder must already exist, or CreateText throws.
            StreamWriter streamOut = File.CreateText("C:\\Temp\\Outlook Menus.txt");
            try
            {
                // Find menus
                foreach (CommandBarControl mnuItem in Globals.TBOutlookAddin.Application.ActiveExplorer().CommandBars.ActiveMenuBar.Controls)
                {
                    PrintMenuItems(mnuItem, streamOut);
                }
            }
            finally
            {
                streamOut.Close();
            }
        }

        private static void PrintMenuItems(dynamic menuItem, StreamWriter sw)
        {
            
               if ((menuItem as CommandBarPopup) != null)
               {
                   sw.WriteLine((menuItem as CommandBarPopup).Caption + "\t" + (menuItem as CommandBarPopup).Id);
                   if ((menuItem as CommandBarPopup).accChildCount > 0)
                   {
                       // Office collections start at 1, so the children run from 1 up to and
                       // including accChildCount.
                       for (int n = 1; n <= (menuItem as CommandBarPopup).accChildCount; n++)
                       {
                           PrintMenuItems((menuItem as CommandBarPopup).Controls[n], sw);
                       }
                   }
               }
               else
                   sw.WriteLine("\t" + (menuItem as CommandBarControl).Caption + "\t" + (menuItem as CommandBarControl).Id);
           
        }
    }
}
