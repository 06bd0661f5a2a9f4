/*
 * Runs the start-up screen on temporary disc roots built by Disc and checks the title, heading,
 * link texts and setup command lines it shows for the edition files in conf. Private controls and
 * strings are read by reflection, so renaming those fields breaks these tests without a compile
 * error.
 */
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace WinInstallStart.Tests
{
    public class ScreenTests
    {
        /// <summary>
        /// Reads the Text of a private control field by name. A misspelled name makes GetField
        /// return null, and the call then throws instead of failing an assertion.
        /// </summary>
        static string Text(installStartUpScreen screen, string control)
        {
            return Disc.Field<Control>(screen, control).Text;
        }

        [Fact]
        public void DiscWithoutEditionFileShowsEnterpriseDefault()
        {
            // With no edition file in conf, the screen falls back to the enterprise server texts
            // and command.
            using (new Disc())
            using (installStartUpScreen screen = new installStartUpScreen())
            {
                Assert.Equal("Enterprise Edition", screen.Text);
                Assert.Equal(screen.Text, Text(screen, "headingText"));
                Assert.Equal("Installs the enterprise backup server and its agents.", Text(screen, "detailText"));
                Assert.Equal("Install the enterprise server", Text(screen, "installProduct_1"));
                Assert.Equal("View the documentation", Text(screen, "viewDocumentation"));
                // This is an exact string compare, so the leading .\ here matters, as does its
                // absence in the agent command below.
                Assert.Equal(@"-setupxml .\conf\enterprise-server.xml", Disc.Field<string>(screen, "installButton_1_RunCommand"));
            }
        }

        [Fact]
        public void SpanishCultureShowsSpanishTitle()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // The culture is switched before the screen is built, because the title is already set
            // when construction returns. The finally block puts the old culture back for later
            // tests.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("es-ES");
            try
            {
                using (new Disc())
                using (installStartUpScreen screen = new installStartUpScreen())
                    Assert.Equal("Edición empresarial", screen.Text);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ConsoleDiscShowsConsoleTitleWithSmallerHeading()
        {
            using (new Disc("datacenter-console.xml"))
            using (installStartUpScreen screen = new installStartUpScreen())
            {
                Assert.Equal("Data Center Console", screen.Text);
                // A console disc gets a 16 point heading font.
                Assert.Equal(16, Disc.Field<Label>(screen, "headingText").Font.Size);
            }
        }

        [Fact]
        public void EnterpriseDiscWithAgentShowsBothInstallLinks()
        {
            using (new Disc("enterprise-server.xml", "enterprise-agent.xml"))
            using (installStartUpScreen screen = new installStartUpScreen())
            {
                Assert.Equal("Install the enterprise server", Text(screen, "installProduct_1"));
                Assert.Equal("Install the enterprise agent", Text(screen, "installProduct_2"));
                Assert.Equal(@"-setupxml .\conf\enterprise-server.xml", Disc.Field<string>(screen, "installButton_1_RunCommand"));
                Assert.Equal(@"-setupxml conf\enterprise-agent.xml", Disc.Field<string>(screen, "installButton_2_RunCommand"));
            }
        }

        [Theory]
        [InlineData("standard.xml", "linkLabel1_LinkClicked")]
        [InlineData("enterprise-agent.xml", "linkLabel2_LinkClicked")]
        public void InstallLinkStartsSetupWithEditionCommandAndClosesScreen(string editionFile, string handler)
        {
            // The screen is not in a using block, because the link handler disposes it.
            using (Disc disc = new Disc(editionFile))
            {
                installStartUpScreen screen = new installStartUpScreen();
                typeof(installStartUpScreen).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(screen, new object[] { null, null });
                Assert.True(screen.IsDisposed);

                string log = Path.Combine(disc.Root, "setup.log");
                Stopwatch waited = Stopwatch.StartNew();
                // setup.exe runs as its own process and appends its argument line to setup.log.
                // The test polls every 100 ms until that line names the edition file or 30 seconds
                // pass. If the log never appears, the read below throws.
                while (!(File.Exists(log) && File.ReadAllText(log).Contains(editionFile)) && waited.ElapsedMilliseconds < 30000)
                    Thread.Sleep(100);
                string line = File.ReadAllText(log);
                Assert.StartsWith("-setupxml", line);
                Assert.Contains(editionFile, line);
            }
        }
    }
}
