/*
 * Checks what Form1 shows on start and what its menu and toolbar items open, through Running. The
 * first test reads the menus, toolbar texts, version label and strip visibility. It then starts
 * the form again from an empty folder and expects the add-on toolbar to be hidden. The other tests
 * click Help, About, Advanced and Exit, then wait for Form2, the Advanced window or the end of the
 * message loop.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace LSQUERY.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Returns item texts in strip order, so the equality assertions also check that order.
        /// </summary>
        private static string[] Texts(ToolStripItemCollection items)
        {
            return items.Cast<ToolStripItem>().Select(item => item.Text).ToArray();
        }

        [Fact]
        public void StartShowsMenusToolbarsVersionAndTheAdvancedToolbarWhereTheAddOnIs()
        {
            using (var app = new Running())
            {
                // Every value is read in one call on the UI thread, and the anonymous object
                // carries them back to the test thread.
                var shown = app.OnUI(() =>
                {
                    MenuStrip menu = app.Find<MenuStrip>("menuStrip1");
                    return new
                    {
                        Menu = Texts(menu.Items),
                        File = Texts(((ToolStripMenuItem)menu.Items["fileToolStripMenuItem"]).DropDownItems),
                        Help = Texts(((ToolStripMenuItem)menu.Items["hELPToolStripMenuItem"]).DropDownItems),
                        Toolbar = Texts(app.Find<ToolStrip>("toolStrip1").Items),
                        Version = app.Find<Label>("lblAppVersion").Text,
                        Advanced = app.Find<ToolStrip>("toolStrip3").Visible,
                        EventLogs = app.Find<ToolStrip>("toolStrip2").Visible,
                        Panes = app.Find<GroupBox>("gbWinInfo").Visible
                    };
                });
                Assert.Equal(new[] { "File", "HELP" }, shown.Menu);
                Assert.Equal(new[] { "Collect", "Open", "Exit" }, shown.File);
                Assert.Equal(new[] { "About LSQuery" }, shown.Help);
                Assert.Equal(new[] { "Collect", "Open", "Help" }, shown.Toolbar);
                Assert.Equal("v2.1.0.0 for LS v11.9 or later", shown.Version);
                Assert.True(shown.Advanced);
                Assert.False(shown.EventLogs);
                Assert.False(shown.Panes);
            }

            // Running makes this empty folder the current directory, and here the test expects
            // toolStrip3 hidden, unlike in the test folder used above.
            string withoutAddOn = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "lsquery-no-addon")).FullName;
            using (var app = new Running(withoutAddOn))
            {
                Assert.False(app.OnUI(() => app.Find<ToolStrip>("toolStrip3").Visible));
            }
        }

        [Fact]
        public void HelpButtonAndAboutMenuOpenForm2()
        {
            using (var app = new Running())
            {
                app.Click("toolStrip1", "tsBtnHelp");
                Form help = app.Opened("Form2");
                Assert.Contains("-nogui\tTo start the tool in CMD mode only", app.OnUI(() => help.Controls["tbAbout"].Text));
                // Opened matches any open form of that type, so closing the first Form2 makes the
                // About menu's check find a new one.
                app.OnUI(() => help.Close());

                app.Click("menuStrip1", "hELPToolStripMenuItem", "aboutLSQueryToolStripMenuItem");
                app.Opened("Form2");
            }
        }

        [Fact]
        public void AdvancedButtonOpensTheAddOnsWindow()
        {
            using (var app = new Running())
            {
                app.Click("toolStrip3", "tsbAdvanced");
                app.Opened("Advanced");
            }
        }

        [Fact]
        public void ExitMenuEndsTheProgram()
        {
            using (var app = new Running())
            {
                app.Click("menuStrip1", "fileToolStripMenuItem", "exitToolStripMenuItem");
                // Ended waits on the event that the UI thread sets when Application.Run returns,
                // after which that thread starts the loop again for the next test.
                Assert.True(app.Ended(30));
            }
        }
    }
}
