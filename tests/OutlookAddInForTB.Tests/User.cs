using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OutlookAddInForTB.Properties;
using OutlookAddInForTB.Utils;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace OutlookAddInForTB.Tests
{
    /// <summary>
    /// Plays the user: answers each dialog the add-in opens, in turn, from a timer that ticks inside the
    /// dialog's modal loop; records the title, and the text of message boxes, of each.
    /// </summary>
    internal sealed class User : IDisposable
    {
        private readonly Queue<Action<Form>> answers;
        private readonly HashSet<Form> seen = new HashSet<Form>();
        private readonly Timer timer = new Timer { Interval = 50 };

        public User(params Action<Form>[] answers)
        {
            this.answers = new Queue<Action<Form>>(answers);
            timer.Tick += (sender, e) => Answer();
            timer.Start();
        }

        public List<string> Dialogs { get; } = new List<string>();

        private void Answer()
        {
            Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !seen.Contains(f));
            if (form == null)
                return;
            seen.Add(form);
            var message = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            Dialogs.Add(message == null ? form.Text : form.Text + ": " + message.GetValue(form));
            (answers.Count > 0 ? answers.Dequeue() : Press("Cancel"))(form);
        }

        public void Dispose()
        {
            timer.Dispose();
        }

        /// <summary>Fills the named fields of a form and presses its OK button; returns its error text.</summary>
        public static Action<Form> Ok(Action<string> error, params string[] fieldsAndValues)
        {
            return form =>
            {
                for (int i = 0; i < fieldsAndValues.Length; i += 2)
                    Field(form, fieldsAndValues[i]).Text = fieldsAndValues[i + 1];
                ((Button)Field(form, "okButton")).PerformClick();
                error?.Invoke(Field(form, "errorLabel").Text);
                if (form.Visible)
                    form.Close();
            };
        }

        /// <summary>Presses a message box's (or a form's) button by its text.</summary>
        public static Action<Form> Press(string button)
        {
            return form => (form.Controls.OfType<Button>().FirstOrDefault(b => b.Text == button) ?? form.CancelButton as Button)?.PerformClick();
        }

        public static Control Field(Form form, string name)
        {
            return (Control)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public static string Repo(string path)
        {
            string dir = AppContext.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return Path.Combine(dir, path);
        }

        /// <summary>Stores connection details as the options dialog does.</summary>
        public static void Configure(string sitePath, string username = "agent@example.com", string password = "secret")
        {
            Settings.Default.UpgradeRequired = false;
            Settings.Default.Username = username;
            Settings.Default.Password = Cryptography.Encrypt(password);
            Settings.Default.SitePath = sitePath;
            Settings.Default.Save();
        }
    }
}
