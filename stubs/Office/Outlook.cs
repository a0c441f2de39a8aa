// Stand-in for Outlook's object model (Microsoft.Office.Interop.Outlook), which no registry serves:
// only the members the add-in calls, as plain in-memory objects that the host example builds.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlInspectorClose { olSave = 0, olDiscard = 1, olPromptForSave = 2 }
    public enum OlSaveAsType { olTXT = 0, olMSG = 3, olMSGUnicode = 9 }
    public enum OlRecipientSelectors { olShowNone = 0, olShowTo = 1 }

    public class Application
    {
        public string Version { get; set; } = "16.0.0.0";
        public Explorer Explorer { get; } = new Explorer();
        public NameSpace Session { get; set; }
        public Explorer ActiveExplorer() { return Explorer; }
    }

    public class Explorer
    {
        public CommandBars CommandBars { get; } = new CommandBars();
        public Selection Selection { get; } = new Selection();
    }

    /// <summary>Outlook's collections count from 1.</summary>
    public class Selection : List<object>
    {
        public new object this[int index] { get { return base[index - 1]; } }
    }

    public class Inspector
    {
        public object CurrentItem { get; set; }
    }

    public class MailItem
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public List<Attachment> Attachments { get; } = new List<Attachment>();
        public bool Saved { get; private set; }
        public bool Sent { get; private set; }
        public bool Closed { get; private set; }
        public bool Displayed { get; private set; }

        /// <summary>
        /// Counts only the UTF-8 bytes of subject and body plus the attachment files' lengths,
        /// whereas Outlook's Size covers the whole stored item with its properties, so it is
        /// larger.
        /// </summary>
        public int Size { get { return Encoding.UTF8.GetByteCount(Subject + Body) + Attachments.Sum(a => a.Size); } }

        public void Save() { Saved = true; }
        public void Send() { Sent = true; }
        public void Display(object modal) { Displayed = true; }

        public void Close(OlInspectorClose saveMode)
        {
            if (saveMode == OlInspectorClose.olSave)
                Save();
            Closed = true;
        }

        public void SaveAs(string path, object type)
        {
            // The type is ignored and plain text is always written, whereas Outlook writes the
            // format asked for, such as a binary .msg file for olMSG.
            File.WriteAllText(path, "Subject: " + Subject + "\r\nAttachments: "
                + string.Join(", ", Attachments.Select(a => a.FileName)) + "\r\n\r\n" + Body);
        }
    }

    public class Attachment
    {
        public Attachment(string pathName) { PathName = pathName; }
        public string PathName { get; }
        public string FileName { get { return Path.GetFileName(PathName); } }
        public int Size { get { return (int)new FileInfo(PathName).Length; } }
    }

    // Used only by the add-in's recipient resolving, which no job runs: declared, not implemented.
    public interface NameSpace { SelectNamesDialog GetSelectNamesDialog(); }

    public interface SelectNamesDialog
    {
        Recipients Recipients { get; }
        OlRecipientSelectors NumberOfRecipientSelectors { get; set; }
        bool AllowMultipleSelection { get; set; }
        bool Display();
    }

    public interface Recipients
    {
        int Count { get; }
        Recipient this[object index] { get; }
        bool ResolveAll();
        void Remove(int index);
        Recipient Add(string name);
    }

    public interface Recipient
    {
        string Name { get; }
        string Address { get; }
        bool Resolve();
    }
}
