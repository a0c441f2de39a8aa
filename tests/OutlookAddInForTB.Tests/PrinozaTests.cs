/*
 * Runs the add-in's PRINOZA product, which cannot work until liboutlookAddin.so sits beside the
 * add-in assembly. Each test gets its own temporary folder as the configured site path, plus a
 * copy of stubs/backoffice.txt whose path goes out through PRINOZA_DATA. Filed bookings appear as
 * subfolders of that folder, and what is filed is recorded at the data path plus .files. The
 * constructor removes any installed library, and ByName runs test A, which needs it absent, before
 * B to D copy it in.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Host;
using OutlookAddInForTB.Utils;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

namespace OutlookAddInForTB.Tests
{
    /// <summary>Runs a class's tests by name: Mono binds a DllImport for good once it has found the library.</summary>
    public class ByName : ITestCaseOrderer
    {
        public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> testCases) where T : ITestCase
        {
            // Sorting by method name runs A_ first, while the library is still absent and unbound,
            // and then B_, C_ and D_, which install it.
            return testCases.OrderBy(testCase => testCase.TestMethod.Method.Name);
        }
    }

    [TestCaseOrderer("OutlookAddInForTB.Tests.ByName", "OutlookAddInForTB.Tests")]
    public sealed class PrinozaTests : IDisposable
    {
        private const string WrongPassword = "Pax-Files: unknown user or wrong password";
        private static readonly string Library = Path.Combine(Path.GetDirectoryName(typeof(TBOutlookAddin).Assembly.Location), "liboutlookAddin.so");
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "prinoza-" + Guid.NewGuid())).FullName;
        private readonly string data;

        public PrinozaTests()
        {
            // The data file lies beside the folder, not inside it, under the folder's name plus
            // .txt, so deleting the folder leaves it for Dispose.
            data = folder + ".txt";
            File.Copy(User.Repo("stubs/backoffice.txt"), data);
            Environment.SetEnvironmentVariable("PRINOZA_DATA", data);
            User.Configure(folder);
            // File.Copy in InstallLibrary does not overwrite, so the library left by an earlier
            // test must be gone before a test can install it again.
            if (File.Exists(Library))
                File.Delete(Library);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
            File.Delete(data);
            // The .files path is a directory after test D, a file after a recorded filing, or
            // absent; the directory is deleted without recursion, so it must be empty.
            if (Directory.Exists(data + ".files"))
                Directory.Delete(data + ".files");
            File.Delete(data + ".files");
        }

        /// <summary>Puts the built library beside the add-in, where Mono looks for outlookAddin.dll.</summary>
        private static void InstallLibrary()
        {
            File.Copy(User.Repo("stubs/outlookAddin/bin/liboutlookAddin.so"), Library);
        }

        /// <summary>
        /// Starts a fresh host with a mail subject of Hello and lets User.Ok fill the given field
        /// and value pairs in Options; it returns the error the callback got, which stays null if
        /// the callback never ran.
        /// </summary>
        private string Options(params string[] fieldsAndValues)
        {
            var host = new OutlookHost("16.0.0.0", "Hello");
            host.Start();
            string error = null;
            using (new User(User.Ok(e => error = e, fieldsAndValues)))
            {
                host.Click("Options");
            }
            return error;
        }

        [Fact]
        public void A_WithoutTheLibraryTheUserIsToldItIsNotLoaded()
        {
            // In a domain of its own, so that the failed look-up does not stay with the tests after it
            AppDomain domain = AppDomain.CreateDomain("without library", null, AppDomain.CurrentDomain.SetupInformation);
            // The delegate runs in the new domain and captures nothing, so it hands its message
            // back as domain data, which GetData reads below.
            domain.DoCallBack(() =>
            {
                using (var service = SelleNo.Outlook.ExternalServiceFactory.Create(TBOutlookAddin.Product.PRINOZA, "/"))
                    AppDomain.CurrentDomain.SetData("error", Assert.Throws<OutlookAddInException>(() => service.VerifySettingsSvc("agent@example.com", "secret")).Message);
            });
            Assert.Equal(TBOutlookAddInErrors.DllNotLoaded, domain.GetData("error"));
            AppDomain.Unload(domain);
        }

        [Fact]
        public void B_OptionsRefuseAWrongPasswordOrAMissingFolderAndAcceptGoodDetails()
        {
            InstallLibrary();
            Assert.Equal(WrongPassword, Options("passwordTextBox", "wrong"));
            Assert.Equal(TBOutlookAddInErrors.InvalidSitePath, Options("sitePathTextBox", Path.Combine(folder, "missing")));
            Assert.Equal(string.Empty, Options("passwordTextBox", "secret"));
        }

        [Theory]
        [InlineData("AddToBookingButton")]
        [InlineData("SendAndAddButton")]
        public void C_FilingWritesTheMessageUnderTheBookingAndRegistersIt(string button)
        {
            InstallLibrary();
            var host = new OutlookHost("16.0.0.0", "Re: Booking# 1001");
            host.Start();
            using (var user = new User(User.Ok(null), User.Press("OK")))
            {
                host.Click(button);
                Assert.Equal("SelleNo: Mail was successfuly attached to booking.", user.Dialogs.Last());
            }
            // Exactly one .msg file must exist; it starts with the subject line because the stub's
            // SaveAs writes plain text.
            string message = Directory.GetFiles(Path.Combine(folder, "1001"), "*.msg").Single();
            Assert.StartsWith("Subject: Re: Booking# 1001", File.ReadAllText(message));
            // The record is a single line: the word file, the booking number, and the full path of
            // the saved message.
            Assert.Equal("file 1001 " + message + "\n", File.ReadAllText(data + ".files"));
            Assert.Equal(button == "SendAndAddButton", host.Mail.Sent);
        }

        [Fact]
        public void D_WhenTheLibraryRefusesTheMessageTheFileAndItsFolderAreDeleted()
        {
            InstallLibrary();
            // A directory at the record path leaves nowhere to write the record, so the filing
            // fails after the message file was already written.
            Directory.CreateDirectory(data + ".files");
            var host = new OutlookHost("16.0.0.0", "Re: Booking# 1001");
            host.Start();
            using (var user = new User(User.Ok(null), User.Press("OK")))
            {
                host.Click("AddToBookingButton");
                Assert.Equal("SelleNo: Pax-Files: cannot record the message file", user.Dialogs.Last());
            }
            Assert.False(Directory.Exists(Path.Combine(folder, "1001")));
            Assert.Equal("Re: Booking# 1001", host.Mail.Subject);
        }
    }
}
