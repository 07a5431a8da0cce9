using System;
using System.Drawing;
using System.Windows.Forms;

namespace Wootificator
{
    // The popup shown by Today's Woot and on a keyword hit. The caller puts the text in Tag and
    // the heading in FoundKeyword; a click on the text closes it with OK, so the caller opens the site.
    public class NotifyWindow : System.Windows.Forms.Form
    {

        #region Designer Variables

        Label lblHeading;
        Label lblText;

        #endregion

        public NotifyWindow()
        {
            InitializeComponent();
        }

        public string FoundKeyword
        {
            get { return lblHeading.Text; }
            set { lblHeading.Text = value; }
        }

        #region Window Designer

        private void InitializeComponent()
        {
            this.lblHeading = new System.Windows.Forms.Label();
            this.lblText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblHeading
            // 
            this.lblHeading.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeading.Location = new System.Drawing.Point(8, 8);
            this.lblHeading.Name = "lblHeading";
            this.lblHeading.Size = new System.Drawing.Size(264, 20);
            this.lblHeading.TabIndex = 0;
            // 
            // lblText
            // 
            this.lblText.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblText.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblText.Location = new System.Drawing.Point(8, 32);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(264, 64);
            this.lblText.TabIndex = 1;
            this.lblText.Click += new System.EventHandler(this.lblText_Click);
            // 
            // NotifyWindow
            // 
            this.ClientSize = new System.Drawing.Size(280, 104);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.lblHeading);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "NotifyWindow";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Wootificator";
            this.Load += new System.EventHandler(this.NotifyWindow_Load);
            this.ResumeLayout(false);

        }
        #endregion

        private void NotifyWindow_Load(object sender, EventArgs e)
        {
            lblText.Text = (string)this.Tag;

            // Show it in the corner of the screen beside the tray.
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            this.Location = new Point(area.Right - this.Width, area.Bottom - this.Height);
        }

        private void lblText_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }
    }
}
