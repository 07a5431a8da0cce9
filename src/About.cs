using System;
using System.Reflection;
using System.Windows.Forms;

namespace Wootificator
{
    // The About dialog: the program's name and version, from its own assembly.
    public class About : System.Windows.Forms.Form
    {

        #region Designer Variables

        Label lblName;
        Button cmdOK;

        #endregion

        public About()
        {
            InitializeComponent();

            AssemblyName name = typeof(About).Assembly.GetName();
            lblName.Text = name.Name + " " + name.Version;
        }

        #region Window Designer

        private void InitializeComponent()
        {
            this.lblName = new System.Windows.Forms.Label();
            this.cmdOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblName.Location = new System.Drawing.Point(12, 12);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(236, 20);
            this.lblName.TabIndex = 0;
            // 
            // cmdOK
            // 
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(173, 44);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 27);
            this.cmdOK.TabIndex = 2;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            // 
            // About
            // 
            this.AcceptButton = this.cmdOK;
            this.ClientSize = new System.Drawing.Size(260, 83);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.lblName);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "About";
            this.ShowInTaskbar = false;
            this.Text = "About Wootificator";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
