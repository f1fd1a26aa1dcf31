/*
 * Builds an About/Help window when the form is constructed. The constructor fills one multiline
 * text box with the product name and version, a help section, acknowledgements and a legal
 * disclaimer, in that order. The OK button only closes the form.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace LSQUERY
{
    public partial class Form2 : Form
    {
        public Form2()
        {
            // This call must come first, because it creates tbAbout. Touching tbAbout before it
            // would throw NullReferenceException.
            InitializeComponent();

            string sSpacer = "====================================";

            // Assigning Text replaces any existing content. Every later line uses AppendText, so
            // this assignment must stay first or the header would wipe out the appended sections.
            tbAbout.Text = Application.ProductName + Environment.NewLine +
                "Version " + Application.ProductVersion + Environment.NewLine +
                "Created by Obrotro Technical Support Escalation" + Environment.NewLine;

            // Each section heading is wrapped between two spacer lines, followed by a blank line.
            tbAbout.AppendText(Environment.NewLine);
            tbAbout.AppendText(sSpacer + Environment.NewLine + "HELP" + Environment.NewLine + sSpacer + Environment.NewLine);
            tbAbout.AppendText(Environment.NewLine);
            tbAbout.AppendText("Parameters:" + Environment.NewLine);
            tbAbout.AppendText("\t-nogui\tTo start the tool in CMD mode only" + Environment.NewLine);
            tbAbout.AppendText(Environment.NewLine);

            tbAbout.AppendText(sSpacer + Environment.NewLine + "ACKNOWLEDGEMENTS" + Environment.NewLine + sSpacer + Environment.NewLine);
            tbAbout.AppendText("Thanks to folks at ICSharpCode.net for the use of SharpZipLib under the ");
            tbAbout.AppendText("terms and conditions of the GNU General Public License.");
            tbAbout.AppendText(Environment.NewLine);
            tbAbout.AppendText(Environment.NewLine);
            tbAbout.AppendText("http://www.icsharpcode.net/OpenSource/SharpZipLib/Default.aspx");
            tbAbout.AppendText(Environment.NewLine);
            tbAbout.AppendText(Environment.NewLine);
            
            tbAbout.AppendText(sSpacer + Environment.NewLine + "LEGAL DISCLAIMER" + Environment.NewLine + sSpacer + Environment.NewLine);
            // The disclaimer pieces carry no line breaks. They join into one paragraph, and the
            // multiline box wraps that paragraph at its width.
            tbAbout.AppendText("This software application is provided to you AS-IS with no representations, ");
            tbAbout.AppendText("warranties or conditions of any kind. You may use and distribute it at your own");
            tbAbout.AppendText("risk. OBROTRO   DISCLAIMES ALL WARRANTIES WHATSOEVER, EXPRESS, IMPLIED, ");
            tbAbout.AppendText("WRITTEN, ORAL OR STATUTORY, INCLUDING WITHOUT LIMITATION");
            tbAbout.AppendText("WARRANTIES OF MERCHANTABILITY, FITNESS FOR A PARTICULAR PURPOSE, ");
            tbAbout.AppendText("TITLE AND NONINFRINGEMENT.  Without limiting the generatlity of the foregoing, ");
            tbAbout.AppendText("you acknowledge and agree that (a) the software application may exhibit errors, ");
            tbAbout.AppendText("design flaws or other problems, possibly resulting in loss of data or damage to");
            tbAbout.AppendText("property; (b) it may not be possible to make the software application fully");
            tbAbout.AppendText("functional; and (c) Obrotro may, without notice or liability to you, cease to make");
            tbAbout.AppendText("avaliable the current cersion and/or any future versions of the software");
            tbAbout.AppendText("application. In no event should the code be used to support of ultra-hazardous");
            tbAbout.AppendText("activities, including but not limited to life support or blasting activities. NEITHER");
            tbAbout.AppendText("OBROTRO NOT ITS AFFILIATES OR AGENTS WILL BE LIABLE, UNDER BREACH OF");
            tbAbout.AppendText("CONTRACT OR ANY OTHER THEORY OF LIABILITY, FOR ANY DAMAGES");
            tbAbout.AppendText("WHATSOEVER ARISING FROM USE OF THE SOFTWARE APPLICATION, ");
            tbAbout.AppendText("INCLUDING WITHOUT LIMITATION DIRECT, SPECIAL, INCIDENTAL, PUNITIVE, ");
            tbAbout.AppendText("CONSEQUENTIAL OR OTHER DAMAGES, EVEN IF ADVISED OF THE POSSIBILITY");
            tbAbout.AppendText("OF SUCH DAMAGES. You agree to indemnify and defend Obrotro against any and");
            tbAbout.AppendText("all claims arising from your use, modification or distribution of the code.");
        }

        private void btnAboutOK_Click(object sender, EventArgs e)
        {
            // Close ends the dialog if the form was shown with ShowDialog, or closes and disposes
            // it if it was shown with Show.
            this.Close();
        }
    }
}
