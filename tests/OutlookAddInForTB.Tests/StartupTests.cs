using System.Linq;
using Host;
using Microsoft.Office.Core;
using OutlookAddInForTB.Properties;
using Xunit;

namespace OutlookAddInForTB.Tests
{
    public class StartupTests
    {
        [Theory]
        [InlineData("12.0.0.0")]
        [InlineData("16.0.0.0")]
        public void FirstRunOpensOptionsAndASecondStartReplacesTheToolsItem(string outlookVersion)
        {
            User.Configure(string.Empty, string.Empty, string.Empty);
            Settings.Default.UpgradeRequired = true;
            Settings.Default.Save();
            var host = new OutlookHost(outlookVersion, "Hello");
            using (var user = new User())
            {
                host.Start();
                Assert.Equal(new[] { "SelleNo Options" }, user.Dialogs);
            }
            Assert.False(Settings.Default.UpgradeRequired);
            Assert.Equal(TBOutlookAddin.TBAddInVersion, Settings.Default.AddInVersion);
            CommandBarButton first = host.ToolsMenu.OfType<CommandBarButton>().Single();
            Assert.Equal("SelleNo Options", first.Caption);
            host.Shutdown();

            using (var user = new User())
            {
                host.Start();
                Assert.Empty(user.Dialogs);
            }
            CommandBarButton second = host.ToolsMenu.OfType<CommandBarButton>().Single();
            // The second start shows no dialog and again leaves one button, but a new object, so
            // the old item was removed rather than reused.
            Assert.NotSame(first, second);
            host.Shutdown();
        }
    }
}
