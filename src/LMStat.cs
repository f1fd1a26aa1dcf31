/*
 * Shows the text of LSInfo\LSMStat.txt, read from the folder in
 * Form1.UnzipFolderName.g_UnZipFolderLoc, in a multiline box when the form loads, with a Close
 * button.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

namespace LSQUERY
{
    public class LMStat : Form
    {
        private TextBox tbLMStatNewWindow;
        private Button btnLMStatClose;
        private System.ComponentModel.IContainer components = null;

        public LMStat()
        {
            InitializeComponent();
        }

        private void btnLMStatClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void LMStat_Load(object sender, EventArgs e)
        {
            // The whole file is read again on each load; a missing folder or file makes
            // ReadAllText throw inside this Load handler.
            tbLMStatNewWindow.Text = File.ReadAllText(Form1.UnzipFolderName.g_UnZipFolderLoc + @"\LSInfo\LSMStat.txt");
            // Each time the box gains focus, the caret moves after the last character with nothing
            // selected.
            this.tbLMStatNewWindow.GotFocus += delegate
            {
               //Move the cursor to end of Mstat
               tbLMStatNewWindow.Select(tbLMStatNewWindow.TextLength, 0);
            };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LMStat));
            this.tbLMStatNewWindow = new TextBox();
            this.btnLMStatClose = new Button();
            this.SuspendLayout();
            // 
            // tbLMStatNewWindow
            // 
            this.tbLMStatNewWindow.Location = new Point(13, 13);
            this.tbLMStatNewWindow.Multiline = true;
            this.tbLMStatNewWindow.Name = "tbLMStatNewWindow";
            this.tbLMStatNewWindow.Size = new Size(750, 459);
            this.tbLMStatNewWindow.TabIndex = 0;
            // 
            // btnLMStatClose
            // 
            this.btnLMStatClose.DialogResult = DialogResult.OK;
            this.btnLMStatClose.Location = new Point(688, 478);
            this.btnLMStatClose.Name = "btnLMStatClose";
            this.btnLMStatClose.Size = new Size(75, 23);
            this.btnLMStatClose.TabIndex = 1;
            this.btnLMStatClose.Text = "Close";
            this.btnLMStatClose.UseVisualStyleBackColor = true;
            this.btnLMStatClose.Click += new EventHandler(this.btnLMStatClose_Click);
            // 
            // LMStat
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(775, 513);
            this.Controls.Add(this.btnLMStatClose);
            this.Controls.Add(this.tbLMStatNewWindow);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "LMStat";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "LMStat";
            this.Load += new EventHandler(this.LMStat_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
