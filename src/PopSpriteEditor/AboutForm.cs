using System;
using System.Windows.Forms;

namespace PopSpriteEditor
{
    public partial class AboutForm : Form
    {
        private Label ctrlAboutText;
        private Button ctrlClose;

        public AboutForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            System.Reflection.AssemblyName program = typeof(AboutForm).Assembly.GetName();
            this.ctrlAboutText = new System.Windows.Forms.Label();
            this.ctrlClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.ctrlAboutText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlAboutText.Location = new System.Drawing.Point(13, 13);
            this.ctrlAboutText.Name = "ctrlAboutText";
            this.ctrlAboutText.Size = new System.Drawing.Size(258, 48);
            this.ctrlAboutText.TabIndex = 0;
            this.ctrlAboutText.Text = program.Name + "\nVersion " + program.Version;
            this.ctrlClose.Location = new System.Drawing.Point(180, 70);
            this.ctrlClose.Name = "ctrlClose";
            this.ctrlClose.Size = new System.Drawing.Size(91, 32);
            this.ctrlClose.TabIndex = 1;
            this.ctrlClose.Text = "Close";
            this.ctrlClose.UseVisualStyleBackColor = true;
            this.ctrlClose.Click += new System.EventHandler(this.ctrlClose_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 114);
            this.Controls.Add(this.ctrlClose);
            this.Controls.Add(this.ctrlAboutText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "About PopSpriteEditor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AboutForm_FormClosing);
            this.ResumeLayout(false);
        }

        private void ctrlClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void AboutForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clears the shared reference so About opens a new window after this one closes.
            GlobalForms.AboutWindow = null;
        }
    }
}
