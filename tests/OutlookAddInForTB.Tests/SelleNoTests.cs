/*
 * Tests the add-in's options, filing, sending and browsing against BackOfficeService, a local HTTP
 * back office. One BackOfficeFixture runs this service for the whole class, with bookings from
 * stubs/backoffice.txt and a temporary store. Each test builds an OutlookHost with a subject and
 * an optional attachment, clicks the add-in's buttons, and answers the dialogs through User. It
 * then checks the mail's flags and subject and the per-booking index.txt in the store.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using BackOffice;
using Host;
using OutlookAddInForTB.Properties;
using OutlookAddInForTB.Utils;
using Xunit;

namespace OutlookAddInForTB.Tests
{
    public sealed class BackOfficeFixture : IDisposable
    {
        private readonly BackOfficeService service;

        public BackOfficeFixture()
        {
            // Listening on port 0 lets the system pick a free port; the listener is stopped so
            // that the back office can bind that port itself.
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            Site = "http://127.0.0.1:" + ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();
            Store = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "backoffice-" + Guid.NewGuid())).FullName;
            service = new BackOfficeService(new Uri(Site).Port, User.Repo("stubs/backoffice.txt"), Store);
            service.Start();
        }

        public string Site { get; }
        public string Store { get; }

        /// <summary>
        /// Gives an empty string when nothing was filed for the booking; each line holds a file
        /// name, a status and the subject, separated by tabs.
        /// </summary>
        public string Index(int booking)
        {
            string index = Path.Combine(Store, booking.ToString(), "index.txt");
            return File.Exists(index) ? File.ReadAllText(index) : string.Empty;
        }

        public void Dispose()
        {
            service.Stop();
            Directory.Delete(Store, true);
        }
    }

    public class SelleNoTests : IClassFixture<BackOfficeFixture>
    {
        private const string TooBig = "Cannot attach email as it is larger than permitted (3 Mb is the maximum size)";
        private readonly BackOfficeFixture backOffice;

        public SelleNoTests(BackOfficeFixture backOffice)
        {
            this.backOffice = backOffice;
            // The fixture is shared, but xUnit builds this class anew for each test, so the
            // settings are pointed at the fixture's site before every test.
            User.Configure(backOffice.Site);
        }

        [Fact]
        public void OptionsRefuseMissingOrWrongDetailsAndSaveVerifiedOnesEncrypted()
        {
            // Empty username, password and site, so the first dialog, which leaves the username
            // blank, gets MissingUsrPwd.
            User.Configure(string.Empty, string.Empty, string.Empty);
            var host = new OutlookHost("16.0.0.0", "Hello");
            host.Start();
            string missing = null, wrong = null, noScheme = null, good = null;
            // The four handlers answer the four clicks in order; the fourth types only the site,
            // so it passes only if the username from the second and the password from the third
            // are still in the form.
            using (var user = new User(
                User.Ok(e => missing = e, "passwordTextBox", "secret", "sitePathTextBox", backOffice.Site),
                User.Ok(e => wrong = e, "usernameTextBox", "agent@example.com", "passwordTextBox", "wrong", "sitePathTextBox", backOffice.Site),
                // Without a scheme the details go over https only, never in clear to the http service
                User.Ok(e => noScheme = e, "passwordTextBox", "secret", "sitePathTextBox", backOffice.Site.Substring("http://".Length)),
                User.Ok(e => good = e, "sitePathTextBox", backOffice.Site)))
            {
                host.Click("Options");
                host.Click("Options");
                host.Click("Options");
                host.Click("Options");
                Assert.Equal(4, user.Dialogs.Count);
            }
            Assert.Equal(TBOutlookAddInErrors.MissingUsrPwd, missing);
            Assert.Equal(TBOutlookAddInErrors.WrongUsrPwd, wrong);
            Assert.Equal(TBOutlookAddInErrors.InvalidSitePath, noScheme);
            Assert.Equal(string.Empty, good);
            Assert.NotEqual("secret", Settings.Default.Password);
            Assert.Equal("secret", Cryptography.Decrypt(Settings.Default.Password));
            host.Shutdown();

            host = new OutlookHost("16.0.0.0", "Hello");
            host.Start();
            string[] shown = null;
            using (new User(form =>
            {
                shown = new[] { "usernameTextBox", "passwordTextBox", "sitePathTextBox" }.Select(f => User.Field(form, f).Text).ToArray();
                form.Close();
            }))
            {
                host.Click("Options");
            }
            Assert.Equal(new[] { "agent@example.com", "secret", backOffice.Site }, shown);
        }

        /// <summary>
        /// In the first case the subject names booking 1001, so the field comes prefilled, nothing
        /// is typed, and the subject is kept; the ticked box gives Completed. In the second, 1002
        /// is typed, the subject gains " [Booking# 1002]", and the status is Open.
        /// </summary>
        [Theory]
        [InlineData("Re: offer Booking# 1001", "", "Re: offer Booking# 1001", true)]
        [InlineData("Flight offer", "1002", "Flight offer [Booking# 1002]", false)]
        public void AddToBookingFilesTheMailUnderTheConfirmedBooking(string subject, string typed, string filedSubject, bool completed)
        {
            var host = new OutlookHost("16.0.0.0", subject);
            host.Start();
            string prefilled = null;
            using (var user = new User(form =>
            {
                prefilled = User.Field(form, "bookingNumberTextBox").Text;
                ((System.Windows.Forms.CheckBox)User.Field(form, "completedCheckBox")).Checked = completed;
                User.Ok(null, typed == "" ? new string[0] : new[] { "bookingNumberTextBox", typed })(form);
            }, User.Press("OK")))
            {
                host.Click("AddToBookingButton");
                Assert.Equal("SelleNo: Mail was successfuly attached to booking.", user.Dialogs.Last());
            }
            int booking = int.Parse(typed == "" ? "1001" : typed);
            Assert.Equal(typed == "" ? "1001" : "", prefilled);
            Assert.Equal(filedSubject, host.Mail.Subject);
            Assert.True(host.Mail.Saved && host.Mail.Closed && !host.Mail.Sent);
            // Exactly one index line must end with a tab and the filed subject; its first field
            // names the stored file under Store/booking, whose text begins with the subject line.
            string line = backOffice.Index(booking).Split('\n').Single(l => l.EndsWith("\t" + filedSubject));
            Assert.Equal(completed ? "Completed" : "Open", line.Split('\t')[1]);
            Assert.StartsWith("Subject: " + filedSubject, File.ReadAllText(Path.Combine(backOffice.Store, booking.ToString(), line.Split('\t')[0])));
        }

        [Fact]
        public void AddToBookingRefusesAnUnknownBookingAndAMailOver3Mb()
        {
            var host = new OutlookHost("16.0.0.0", "Booking# 999");
            host.Start();
            string refused = null;
            using (var user = new User(User.Ok(e => refused = e)))
            {
                host.Click("AddToBookingButton");
            }
            Assert.Equal(TBOutlookAddInErrors.InvalidPaxfileNumber, refused);
            Assert.False(host.Mail.Saved);

            string big = Path.GetTempFileName();
            // 3,200,000 bytes exceed 3 MB whether that is read as 3,000,000 or 3,145,728 bytes, so
            // the mail is refused, its subject stays untagged, and nothing is indexed under 2040.
            File.WriteAllBytes(big, new byte[3200000]);
            host = new OutlookHost("16.0.0.0", "Big mail", big);
            host.Start();
            using (var user = new User(User.Ok(null, "bookingNumberTextBox", "2040"), User.Press("OK")))
            {
                host.Click("AddToBookingButton");
                Assert.Equal("SelleNo: " + TooBig, user.Dialogs.Last());
            }
            Assert.Equal("Big mail", host.Mail.Subject);
            Assert.Equal(string.Empty, backOffice.Index(2040));
            File.Delete(big);
        }

        /// <summary>
        /// When the mail is too big, the user is asked whether to send anyway and presses Yes, so
        /// it is sent but not filed; a 10-byte attachment is filed under 1002 and sent, with OK
        /// closing the confirmation.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void SendAndAddFilesAndSendsOrAsksWhetherToSendAnyway(bool tooBig)
        {
            string big = Path.GetTempFileName();
            File.WriteAllBytes(big, new byte[tooBig ? 3200000 : 10]);
            var host = new OutlookHost("16.0.0.0", "New mail " + tooBig, big);
            host.Start();
            using (var user = new User(User.Ok(null, "bookingNumberTextBox", "1002"), User.Press(tooBig ? "Yes" : "OK")))
            {
                host.Click("SendAndAddButton");
                Assert.Equal(tooBig ? "SelleNo: " + TooBig + "\nWould you like to send the mail anyway?"
                    : "SelleNo: Mail was successfuly attached to booking.", user.Dialogs.Last());
            }
            Assert.True(host.Mail.Sent);
            Assert.Equal(!tooBig, backOffice.Index(1002).Contains("\tNew mail " + tooBig + " [Booking# 1002]\n"));
            File.Delete(big);
        }

        [Fact]
        public void CompressingIntoALongerFileLeavesOnlyTheGzipData()
        {
            // 10000 zero bytes compress to far less, so the length check holds only if Compress
            // writes the gzip data over the file and cuts off the old tail; three more bytes go
            // through the returned stream before it is disposed.
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, new byte[10000]);
            using (Stream gzip = FileCompressor.Compress(path))
            {
                gzip.Write(new byte[] { 1, 2, 3 }, 0, 3);
            }
            Assert.True(new FileInfo(path).Length < 10000);
            File.Delete(path);
        }

        [Fact]
        public void ViewInSelleNoOpensTheBrowserAtTheBookingPage()
        {
            // The stub browser is copied to a unique path and named in BROWSER; the address it was
            // opened with is expected in BROWSER_LOG.
            string browser = Path.Combine(Path.GetTempPath(), "browser-" + Guid.NewGuid() + ".exe");
            File.Copy(User.Repo("stubs/browser.exe"), browser);
            Environment.SetEnvironmentVariable("BROWSER", browser);
            Environment.SetEnvironmentVariable("BROWSER_LOG", browser + ".log");
            var host = new OutlookHost("16.0.0.0", "Re: Booking# 1001");
            host.Start();
            using (var user = new User())
            {
                host.Click("ViewInSelleNoButton");
                Assert.Empty(user.Dialogs);
            }
            // The browser runs as its own process, so the log is polled up to 100 times at 50 ms,
            // about five seconds, before it is read.
            for (int i = 0; i < 100 && !File.Exists(browser + ".log"); i++)
                Thread.Sleep(50);
            Assert.Equal(backOffice.Site + "/ui_net/Booking/PaxFile/PaxFileView.aspx?pfid=1001&token=C7B18C90979F2273\n", File.ReadAllText(browser + ".log"));
            File.Delete(browser);
            File.Delete(browser + ".log");
        }
    }
}
