// Stand-in for the optional add-on LSQueryAdvanced.dll: the real add-on can't be had,
// so its Advanced window is a plain, empty form that lets LSQuery's toolbar button run.
using System.Windows.Forms;

namespace LSQueryAdvanced
{
    public class Advanced : Form
    {
        public Advanced()
        {
            this.Name = "Advanced";
            this.Text = "LSQuery Advanced (stand-in)";
        }
    }
}
