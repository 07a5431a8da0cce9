using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Net;
using System.Diagnostics;
using System.Media;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;



namespace Wootificator
{
    public class Configure : System.Windows.Forms.Form
    {

        #region Designer Variables

        // The designer variables are declared here to simplify the process of modifying them...        

        IContainer components;
        NotifyIcon ni;
        ContextMenu mnuPopup;
        MenuItem mnuCheck;
        MenuItem mnuConfig;
        MenuItem sep0;
        MenuItem mnuAbout;
        MenuItem mnuExit;
        GroupBox gbKeyword;
        Label lbl0;
        Button cmdRemove;
        Button cmdAdd;
        TextBox txtAdd;
        ListBox lstKeywords;
        GroupBox gbNotifications;
        TextBox txtEmail;        
        CheckBox chkProgram;        
        CheckBox chkEmail;        
        Label lbl1;        
        CheckBox chkNotification;        
        CheckBox chkUseSound;        
        Button cmdBrowse;       
        TextBox txtProgram;       
        Button cmdSave;        
        Button cmdCancel;
        System.Windows.Forms.Timer tmrRefresh;
        MenuItem mnuTodaysWoot;
        MenuItem sep1;
        Button cmdConfigureMail;
        GroupBox groupBox1;
        DateTimePicker dtPick;
        Label lbl3;
        ToolTip tt;
        Label lbl2;
        TextBox txtArguments;
        Label lbl4;
       
         #endregion









        /* Configuration items */

        private string EmailAddress;
        private string MailServer;
        private string Port;
        private string Username;


        private string Password;


        private bool RequireAuth;


        private ErrorHandler eh = new ErrorHandler();                           // class for handling exceptions

        private DateTime lastCheck;                                             // when the timer last started a check
        

        /// <summary>
        /// All data files (config, keywords, msg) live beside the executable, so that folder has to
        /// be writable.
        /// </summary>
        private string asp = Application.StartupPath;                           // We need constant access to this so we can open files in a static location

        public Configure()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Window Designer

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Configure));            
            this.ni = new System.Windows.Forms.NotifyIcon(this.components);
            this.mnuPopup = new System.Windows.Forms.ContextMenu();
            this.mnuCheck = new System.Windows.Forms.MenuItem();
            this.mnuConfig = new System.Windows.Forms.MenuItem();
            this.sep0 = new System.Windows.Forms.MenuItem();
            this.mnuAbout = new System.Windows.Forms.MenuItem();
            this.mnuExit = new System.Windows.Forms.MenuItem();
            this.gbKeyword = new System.Windows.Forms.GroupBox();
            this.cmdRemove = new System.Windows.Forms.Button();
            this.cmdAdd = new System.Windows.Forms.Button();
            this.txtAdd = new System.Windows.Forms.TextBox();
            this.lstKeywords = new System.Windows.Forms.ListBox();
            this.lbl0 = new System.Windows.Forms.Label();
            this.gbNotifications = new System.Windows.Forms.GroupBox();
            this.cmdBrowse = new System.Windows.Forms.Button();
            this.txtProgram = new System.Windows.Forms.TextBox();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.chkUseSound = new System.Windows.Forms.CheckBox();
            this.chkProgram = new System.Windows.Forms.CheckBox();
            this.chkEmail = new System.Windows.Forms.CheckBox();
            this.lbl1 = new System.Windows.Forms.Label();
            this.chkNotification = new System.Windows.Forms.CheckBox();
            this.cmdSave = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.tmrRefresh = new System.Windows.Forms.Timer(this.components);
            this.mnuTodaysWoot = new System.Windows.Forms.MenuItem();
            this.sep1 = new System.Windows.Forms.MenuItem();
            this.cmdConfigureMail = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dtPick = new System.Windows.Forms.DateTimePicker();
            this.lbl3 = new System.Windows.Forms.Label();
            this.tt = new System.Windows.Forms.ToolTip(this.components);
            this.lbl2 = new System.Windows.Forms.Label();
            this.txtArguments = new System.Windows.Forms.TextBox();
            this.lbl4 = new System.Windows.Forms.Label();
            this.gbKeyword.SuspendLayout();
            this.gbNotifications.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ni
            // 
            this.ni.ContextMenu = this.mnuPopup;
            this.ni.Icon = ((System.Drawing.Icon)(resources.GetObject("ni.Icon")));
            this.ni.Text = "Wootificator";
            this.ni.Visible = true;
            // 
            // mnuPopup
            // 
            this.mnuPopup.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuCheck,
            this.mnuTodaysWoot,
            this.sep0,
            this.mnuConfig,
            this.mnuAbout,
            this.sep1,
            this.mnuExit});
            // 
            // mnuCheck
            // 
            this.mnuCheck.DefaultItem = true;
            this.mnuCheck.Index = 0;
            this.mnuCheck.Text = "Check Woot";
            this.mnuCheck.Click += new System.EventHandler(this.mnuCheck_Click);
            // 
            // mnuConfig
            // 
            this.mnuConfig.Index = 3;
            this.mnuConfig.Text = "Configuration";
            this.mnuConfig.Click += new System.EventHandler(this.mnuConfig_Click);
            // 
            // sep0
            // 
            this.sep0.Index = 2;
            this.sep0.Text = "-";
            // 
            // mnuAbout
            // 
            this.mnuAbout.Index = 4;
            this.mnuAbout.Text = "About Wootificator";
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // mnuExit
            // 
            this.mnuExit.Index = 6;
            this.mnuExit.Text = "Exit";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // gbKeyword
            // 
            this.gbKeyword.Controls.Add(this.cmdRemove);
            this.gbKeyword.Controls.Add(this.cmdAdd);
            this.gbKeyword.Controls.Add(this.txtAdd);
            this.gbKeyword.Controls.Add(this.lstKeywords);
            this.gbKeyword.Controls.Add(this.lbl0);
            this.gbKeyword.Location = new System.Drawing.Point(8, 4);
            this.gbKeyword.Name = "gbKeyword";
            this.gbKeyword.Size = new System.Drawing.Size(324, 161);
            this.gbKeyword.TabIndex = 0;
            this.gbKeyword.TabStop = false;
            this.gbKeyword.Text = "Keyword/phrase Settings";
            // 
            // cmdRemove
            // 
            this.cmdRemove.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdRemove.Location = new System.Drawing.Point(262, 61);
            this.cmdRemove.Name = "cmdRemove";
            this.cmdRemove.Size = new System.Drawing.Size(55, 21);
            this.cmdRemove.TabIndex = 4;
            this.cmdRemove.Text = "Remove";
            this.cmdRemove.UseVisualStyleBackColor = true;
            this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
            // 
            // cmdAdd
            // 
            this.cmdAdd.Enabled = false;
            this.cmdAdd.Location = new System.Drawing.Point(262, 133);
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Size = new System.Drawing.Size(55, 21);
            this.cmdAdd.TabIndex = 3;
            this.cmdAdd.Text = "Add";
            this.cmdAdd.UseVisualStyleBackColor = true;
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // txtAdd
            // 
            this.txtAdd.Location = new System.Drawing.Point(10, 133);
            this.txtAdd.Name = "txtAdd";
            this.txtAdd.Size = new System.Drawing.Size(248, 22);
            this.txtAdd.TabIndex = 2;
            this.txtAdd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAdd_KeyPress);
            this.txtAdd.TextChanged += new System.EventHandler(this.txtAdd_TextChanged);
            this.txtAdd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAdd_KeyDown);
            // 
            // lstKeywords
            // 
            this.lstKeywords.FormattingEnabled = true;
            this.lstKeywords.ItemHeight = 16;
            this.lstKeywords.Location = new System.Drawing.Point(10, 61);
            this.lstKeywords.Name = "lstKeywords";
            this.lstKeywords.Size = new System.Drawing.Size(248, 68);
            this.lstKeywords.TabIndex = 1;
            // 
            // lbl0
            // 
            this.lbl0.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl0.Location = new System.Drawing.Point(9, 18);
            this.lbl0.Name = "lbl0";
            this.lbl0.Size = new System.Drawing.Size(307, 44);
            this.lbl0.TabIndex = 0;
            this.lbl0.Text = "Add keywords or keyphrases to the list that you would like Wootificator to notify" +
                " you about if they are found on the Woot.com homepage. i.e. \"Bag of Crap\" (case " +
                "insensitive)";
            // 
            // gbNotifications
            // 
            this.gbNotifications.Controls.Add(this.lbl4);
            this.gbNotifications.Controls.Add(this.txtArguments);
            this.gbNotifications.Controls.Add(this.cmdConfigureMail);
            this.gbNotifications.Controls.Add(this.cmdBrowse);
            this.gbNotifications.Controls.Add(this.txtProgram);
            this.gbNotifications.Controls.Add(this.txtEmail);
            this.gbNotifications.Controls.Add(this.chkUseSound);
            this.gbNotifications.Controls.Add(this.chkProgram);
            this.gbNotifications.Controls.Add(this.chkEmail);
            this.gbNotifications.Controls.Add(this.lbl1);
            this.gbNotifications.Controls.Add(this.chkNotification);
            this.gbNotifications.Location = new System.Drawing.Point(8, 168);
            this.gbNotifications.Name = "gbNotifications";
            this.gbNotifications.Size = new System.Drawing.Size(324, 134);
            this.gbNotifications.TabIndex = 1;
            this.gbNotifications.TabStop = false;
            this.gbNotifications.Text = "Notification Settings";
            // 
            // cmdBrowse
            // 
            this.cmdBrowse.Enabled = false;
            this.cmdBrowse.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdBrowse.Location = new System.Drawing.Point(294, 84);
            this.cmdBrowse.Name = "cmdBrowse";
            this.cmdBrowse.Size = new System.Drawing.Size(24, 23);
            this.cmdBrowse.TabIndex = 8;
            this.cmdBrowse.Text = "...";
            this.cmdBrowse.UseVisualStyleBackColor = true;
            this.cmdBrowse.Click += new System.EventHandler(this.cmdBrowse_Click);
            // 
            // txtProgram
            // 
            this.txtProgram.BackColor = System.Drawing.SystemColors.Control;
            this.txtProgram.Enabled = false;
            this.txtProgram.Location = new System.Drawing.Point(134, 84);
            this.txtProgram.Name = "txtProgram";
            this.txtProgram.ReadOnly = true;
            this.txtProgram.Size = new System.Drawing.Size(157, 22);
            this.txtProgram.TabIndex = 7;
            // 
            // txtEmail
            // 
            this.txtEmail.Enabled = false;
            this.txtEmail.Location = new System.Drawing.Point(134, 58);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(157, 22);
            this.txtEmail.TabIndex = 5;
            // 
            // chkUseSound
            // 
            this.chkUseSound.AutoSize = true;
            this.chkUseSound.Location = new System.Drawing.Point(152, 34);
            this.chkUseSound.Name = "chkUseSound";
            this.chkUseSound.Size = new System.Drawing.Size(89, 20);
            this.chkUseSound.TabIndex = 6;
            this.chkUseSound.Text = "Use Sound";
            this.chkUseSound.UseVisualStyleBackColor = true;
            // 
            // chkProgram
            // 
            this.chkProgram.AutoSize = true;
            this.chkProgram.Location = new System.Drawing.Point(18, 85);
            this.chkProgram.Name = "chkProgram";
            this.chkProgram.Size = new System.Drawing.Size(120, 20);
            this.chkProgram.TabIndex = 4;
            this.chkProgram.Text = "Launch Program";
            this.chkProgram.UseVisualStyleBackColor = true;
            this.chkProgram.CheckedChanged += new System.EventHandler(this.chkProgram_CheckedChanged);
            // 
            // chkEmail
            // 
            this.chkEmail.AutoSize = true;
            this.chkEmail.Location = new System.Drawing.Point(18, 59);
            this.chkEmail.Name = "chkEmail";
            this.chkEmail.Size = new System.Drawing.Size(62, 20);
            this.chkEmail.TabIndex = 2;
            this.chkEmail.Text = "E-Mail";
            this.chkEmail.UseVisualStyleBackColor = true;
            this.chkEmail.CheckedChanged += new System.EventHandler(this.chkEmail_CheckedChanged);
            // 
            // lbl1
            // 
            this.lbl1.AutoSize = true;
            this.lbl1.Location = new System.Drawing.Point(7, 17);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(85, 16);
            this.lbl1.TabIndex = 1;
            this.lbl1.Text = "Notify me by:";
            // 
            // chkNotification
            // 
            this.chkNotification.AutoSize = true;
            this.chkNotification.Location = new System.Drawing.Point(18, 34);
            this.chkNotification.Name = "chkNotification";
            this.chkNotification.Size = new System.Drawing.Size(130, 20);
            this.chkNotification.TabIndex = 0;
            this.chkNotification.Text = "Notification Popup";
            this.chkNotification.UseVisualStyleBackColor = true;
            this.chkNotification.CheckedChanged += new System.EventHandler(this.chkNotification_CheckedChanged);
            // 
            // cmdSave
            // 
            this.cmdSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdSave.Location = new System.Drawing.Point(257, 366);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(75, 33);
            this.cmdSave.TabIndex = 3;
            this.cmdSave.Text = "&Save";
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.Location = new System.Drawing.Point(176, 366);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 33);
            this.cmdCancel.TabIndex = 4;
            this.cmdCancel.Text = "&Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // tmrRefresh
            // 
            this.tmrRefresh.Enabled = true;
            this.tmrRefresh.Interval = 900;
            this.tmrRefresh.Tick += new System.EventHandler(this.tmrRefresh_Tick);
            // 
            // mnuTodaysWoot
            // 
            this.mnuTodaysWoot.Index = 1;
            this.mnuTodaysWoot.Text = "Today\'s Woot";
            this.mnuTodaysWoot.Click += new System.EventHandler(this.mnuTodaysWoot_Click);
            // 
            // sep1
            // 
            this.sep1.Index = 5;
            this.sep1.Text = "-";
            // 
            // cmdConfigureMail
            // 
            this.cmdConfigureMail.Enabled = false;
            this.cmdConfigureMail.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdConfigureMail.Location = new System.Drawing.Point(294, 57);
            this.cmdConfigureMail.Name = "cmdConfigureMail";
            this.cmdConfigureMail.Size = new System.Drawing.Size(24, 23);
            this.cmdConfigureMail.TabIndex = 9;
            this.cmdConfigureMail.Text = "C";
            this.cmdConfigureMail.UseVisualStyleBackColor = true;
            this.cmdConfigureMail.Click += new System.EventHandler(this.cmdConfigureMail_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lbl2);
            this.groupBox1.Controls.Add(this.lbl3);
            this.groupBox1.Controls.Add(this.dtPick);
            this.groupBox1.Location = new System.Drawing.Point(8, 308);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(323, 49);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Woot Checking";
            // 
            // dtPick
            // 
            this.dtPick.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtPick.Location = new System.Drawing.Point(116, 19);
            this.dtPick.Name = "dtPick";
            this.dtPick.ShowUpDown = true;
            this.dtPick.Size = new System.Drawing.Size(99, 22);
            this.dtPick.TabIndex = 10;
            this.tt.SetToolTip(this.dtPick, "[ Standard Options ]\r\nTime Zones\r\nPacific: 10:00 PM\r\nMountain: 11:00 PM\r\nCentral: 12:" +
                    "00 AM\r\nEastern: 1:00 AM");
            this.dtPick.Value = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            // 
            // lbl3
            // 
            this.lbl3.AutoSize = true;
            this.lbl3.Location = new System.Drawing.Point(220, 22);
            this.lbl3.Name = "lbl3";
            this.lbl3.Size = new System.Drawing.Size(86, 16);
            this.lbl3.TabIndex = 11;
            this.lbl3.Text = "local PC time";
            // 
            // lbl2
            // 
            this.lbl2.AutoSize = true;
            this.lbl2.Location = new System.Drawing.Point(19, 22);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(95, 16);
            this.lbl2.TabIndex = 12;
            this.lbl2.Text = "Check Woot at";
            // 
            // txtArguments
            // 
            this.txtArguments.Enabled = false;
            this.txtArguments.Location = new System.Drawing.Point(134, 109);
            this.txtArguments.Name = "txtArguments";
            this.txtArguments.Size = new System.Drawing.Size(157, 22);
            this.txtArguments.TabIndex = 10;
            this.tt.SetToolTip(this.txtArguments, "%T = Title of today\'s Woot\r\n%K = Keyword that matched and caused this notificatio" +
                    "n");
            // 
            // lbl4
            // 
            this.lbl4.AutoSize = true;
            this.lbl4.Location = new System.Drawing.Point(63, 112);
            this.lbl4.Name = "lbl4";
            this.lbl4.Size = new System.Drawing.Size(71, 16);
            this.lbl4.TabIndex = 11;
            this.lbl4.Text = "Arguments";
            // 
            // Configure
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(342, 411);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.gbNotifications);
            this.Controls.Add(this.gbKeyword);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Configure";
            this.Text = "Wootificator Configuration";
            this.Resize += new System.EventHandler(this.Configure_Resize);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Configure_FormClosing);
            this.Load += new System.EventHandler(this.Configure_Load);
            this.gbKeyword.ResumeLayout(false);
            this.gbKeyword.PerformLayout();
            this.gbNotifications.ResumeLayout(false);
            this.gbNotifications.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Page Events

        /* Form Events */

        // This is the event that triggers when the form is first loaded- used for loading settings, and minimizing...
        private void Configure_Load(object sender, EventArgs e)
        {
            LoadSettings();                   // load all the settings from disk.

            // Minimizing raises Resize, which also takes the form out of the taskbar.
            this.WindowState = FormWindowState.Minimized;
            this.Visible = false;             // Ensure the window is not visible after all of this.
        
            // This runs the same time test as a real tick, so it starts a check only if the
            // program happens to load during the chosen second. It does not force a check at
            // startup.
            tmrRefresh_Tick(this, e);         // Simulate a timer event to check Woot content

        }
        /* Menu Events */

        // The event handler for the "Exit" menu click event- this is the ability to close Wootificator 
        private void mnuExit_Click(object sender, EventArgs e)
        {
            ni.Visible = false;     // take the icon out of the tray first, or Mono hangs on exit removing it again
            Application.Exit();
        }

        // This is the "Today's Woot" procedure, pull the title and price from the Woot.Com homepage, and tell us what Woot is
        private void ShowTodaysWoot()
        {

            byte[] whole;   // This will be the raw bytes from the webstream
            WebClient wc = new WebClient();     // get our webclient


            try
            {
                whole = wc.DownloadData("http://www.woot.com"); // Let's download the data from Woot.com
            }
            catch (WebException)    // The site could not be reached or did not answer
            {
                eh.Handle(30);
                return;
            }

            wc.Dispose();// We are clear
 
            string woot_result;        // This string will have the Woot item in it.

            // we need it to be in the form 
            woot_result = ParseWoot(Encoding.UTF8.GetString(whole));

            // An empty result means one of the markers was not found, and ParseWoot has already
            // shown error 10 or 20 by then.
            if (woot_result == "")
            {
                eh.Handle(30);
                return;
            }
                // Let's start the notification form...

                NotifyWindow nw = new NotifyWindow();
            
                nw.Tag = woot_result;       // We will send the relevant Woot information in the 'Tag' field

                nw.TopMost = true;
                nw.FoundKeyword = "Today's Woot";
                if (nw.ShowDialog() == DialogResult.OK)
                {
                    Process.Start("http://www.woot.com");
                }

                nw.Dispose();
       
        }

        private string ParseWoot(string WootData)
        {
            string whatdaytis;          // We will read the webstream into this for manipulation
            string s_webstream;         // We will use this to mark our webstream offset. 

            s_webstream = "ContentPlaceHolder_TitleHeader";          // The Webstream marker for the Woot name

            int currentIndex = WootData.IndexOf(s_webstream);        // We need the location of the marker in the Stream

            if (currentIndex <= -1)                                 // if s_webstream was not found, tell
            {
                eh.Handle(10);
                return("");
            }

            // The two characters right after the marker are skipped, and the value runs up to the
            // next '<'. For example, if the marker were followed by ">Cotton Tote<", the result
            // would be "Cotton Tote".
            currentIndex += (s_webstream.Length+2);                 // We want the actual stream AFTER the marker, so advance the offset
            s_webstream = WootData.Substring(currentIndex);         // Read the stream after the offset into s_webstream

            int endcarrot = s_webstream.IndexOf("<");   // We need to find the ending "</span>" marker, so we search for "<"             
            whatdaytis = s_webstream.Substring(0, endcarrot);  // Now we take the whatever the stream contains after the marker, 
                      // and ends right before the "<" we found in the above task.

            // Now we have today's item name in 'whatdaytis'


            // Let's do the same thing to get the price...

            string WootPrice = null;    // This is the string that will contain the Woot item price.


            s_webstream = "PriceSpan";          // The Webstream marker for the Woot price

            currentIndex = WootData.IndexOf(s_webstream);        // We need the location of the marker in the Stream

            if (currentIndex <= -1)                                 // if s_webstream was not found, tell
            {
                eh.Handle(20);
                return("");
            }


            // Same rule as for the title. For example, if PriceSpan were followed by ">$9.99<",
            // the result would be "$9.99".
            currentIndex += (s_webstream.Length + 2);                 // We want the actual stream AFTER the marker, so advance the offset
            s_webstream = WootData.Substring(currentIndex);         // Read the stream after the offset into s_webstream

            endcarrot = s_webstream.IndexOf("<");   // We need to find the ending "</span>" marker, so we search for "<"

            WootPrice = s_webstream.Substring(0, endcarrot);  // Now we take the whatever the stream contains after the marker, 
            // and ends right before the "<" we found in the above task.


            return whatdaytis + " - " + WootPrice;  // Here, we return whatdaytis, presumably in the form '540 Cotton Tote - $9.99'

            

         }

        // The event handler for the "Check Woot" menu click event- checks Woot for keywords on a separate thread
        private void mnuCheck_Click(object sender, EventArgs e)
        {
            System.Threading.Thread th = new System.Threading.Thread(CheckWootAuto);
            // The thread is set to STA because CheckWootAuto can end up showing a modal form and
            // playing a sound.
            th.SetApartmentState(System.Threading.ApartmentState.STA);
            th.Start();
        }

        // The event handler for the "Config" menu click event- this is the ability to ready the app to configure 
        private void mnuConfig_Click(object sender, EventArgs e)
        {
            // Settings are reloaded from disk only when the window was hidden. This drops edits
            // left behind by Cancel, while reopening an already visible window keeps the edits in
            // progress.
            if (!this.Visible)  // if the window is currently hidden (Mono misreports Minimized),
            {
                LoadSettings();         // load the settings into the form
            }

            this.WindowState = FormWindowState.Normal; // show the form 
            this.Visible = true;
            this.BringToFront();        // bring it to the top

        }

        // This is the procedure that handles the changing in resolution of the form, and takes care of the possibility that what should be invisible becomes 
        // visible (in the task bar or the screen)
        private void Configure_Resize(object sender, EventArgs e)
        {
            // Minimizing always hides the form and removes it from the taskbar, so the tray icon
            // is the only way back in.
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.ShowInTaskbar = false;
                this.Visible = false;
            }
            else
            {
                this.ShowInTaskbar = true;
                this.Visible = true;
            }

           
        }

        // This is the procedure that handles the user clicking to close the app, this is how we "hide" the app    
        private void Configure_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close started by the user is turned into a hide. Application.Exit and Windows
            // shutdown have other close reasons and still end the program.
            if (e.CloseReason == CloseReason.UserClosing)   // If the user wishes to close the app,
            {
                e.Cancel = true;                            // cancel the event

                this.WindowState = FormWindowState.Minimized;   // instead of closing it, we minimize it in a hidden form

            }
        }


 
        #endregion


        #region Keywords

        private void txtAdd_TextChanged(object sender, EventArgs e)
        {
            if (txtAdd.Text.Length > 0)             // if there is data inside the TextBox
            {
                cmdAdd.Enabled = true;              // allow the user to add
            }
            else
            {
                cmdAdd.Enabled = false;             // otherwise, don't allow them to add
            }
        }

        private void txtAdd_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r' && txtAdd.Text.Length > 0)     // If they pressed enter, and there is text to add (as for cmdAdd)
            {
                AddKeyWord(txtAdd.Text);            // add the item
                txtAdd.Text = "";                   // clear the textbox
            }
        }

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            AddKeyWord(txtAdd.Text);                // Add the keyword
            txtAdd.Text = "";                       // clear the textbox
        }

        private void AddKeyWord(string keyword)
        {          // A generic procedure to add the keyword to the list... 

                 // Duplicate keywords are accepted, and text is stored exactly as typed.
                 lstKeywords.Items.Add(keyword); 

        }

        private void txtAdd_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void cmdRemove_Click(object sender, EventArgs e)
        {
            lstKeywords.Items.Remove(lstKeywords.SelectedItem); // remove the item
        }

 

        #endregion

        #region CloseSave
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.Visible = false;
            this.WindowState = FormWindowState.Minimized;
            // Just close it, without saving...
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            SaveSettings();                         // Save the settings

            this.WindowState = FormWindowState.Minimized;    // Close the Configuration window
            this.Visible = false;
        }
        #endregion

       

        private void LoadSettings()
        {

            LoadKeywords();                         // First, get the keywords from their save location

            // On first run a default config is written. Popups are on, e-mail and program launch
            // are off, and the check time is midnight.
            if (!File.Exists(asp + "\\" + "config"))  // If there are no settings, make up some defaults
            {
                StreamWriter tempFile = new StreamWriter(asp + "\\" + "config");

                
                tempFile.WriteLine("Popup=yes");
                tempFile.WriteLine("Sound=no");
                tempFile.WriteLine("Email=no");
                tempFile.WriteLine("EmailAddress=");
                tempFile.WriteLine("Program=no");
                tempFile.WriteLine("ProgramPath=");
                tempFile.WriteLine("ProgramArgs=%T %K");
                tempFile.WriteLine("FromEmail=");
                tempFile.WriteLine("MailServer=");
                tempFile.WriteLine("MailPort=25");
                tempFile.WriteLine("RequireAuth=no");
                tempFile.WriteLine("Username=");
                tempFile.WriteLine("Password=");
                tempFile.WriteLine("CheckTime=00:00:00");

                tempFile.Close();
                tempFile.Dispose();


            }

            // Now read various settings and their values
            
            StreamReader settingsFile = new StreamReader(asp + "\\" + "config");

            while (settingsFile.Peek() != -1)
            {
                string settingsRead = settingsFile.ReadLine();

                if (settingsRead.Length > 0)  // as long as we have what appears to be a meaningful setting, get the setting
                    ParseSetting(settingsRead);

                

            }

            settingsFile.Close();
            settingsFile.Dispose();

        }

        private void ParseSetting(string setting)
        {            
            // The value is everything after the first '='. For example, "MailServer=a=b" gives
            // "a=b". A line with no '=' gives IndexOf -1 + 1 = 0, which is the whole line.
            string settingValue = setting.Substring(setting.IndexOf("=") + 1);
            // This is computed for every line, but only the yes/no keys use it.
            bool bSettingValue= StringToBoolean(settingValue);

            // OK, keys are set up in form "node=key" i.e. Email=yes

            if (setting.StartsWith("Popup="))
            {
                // Setting Checked to the value it already has does not raise CheckedChanged, so
                // the dependent control is enabled here directly instead of relying on the
                // handler.
                chkUseSound.Enabled = bSettingValue;                
                chkNotification.Checked = bSettingValue;
            }

            if (setting.StartsWith("Sound="))
                chkUseSound.Checked = bSettingValue;

            // Each key is tested together with its '=', which is what keeps "Email=" from matching
            // "EmailAddress=" and "Program=" from matching "ProgramPath=".
            if (setting.StartsWith("Email="))
            {
                txtEmail.Enabled = bSettingValue;
                cmdConfigureMail.Enabled = bSettingValue;
                chkEmail.Checked = bSettingValue;
            }


            if (setting.StartsWith("EmailAddress="))
                txtEmail.Text = settingValue;

            if (setting.StartsWith("Program="))
            {
                txtProgram.Enabled = bSettingValue;                
                chkProgram.Checked = bSettingValue;
            }

            if (setting.StartsWith("ProgramPath="))
                txtProgram.Text = settingValue;

            if (setting.StartsWith("ProgramArgs="))
                txtArguments.Text = settingValue;

            if (setting.StartsWith("FromEmail="))
                EmailAddress = settingValue;

            if (setting.StartsWith("MailServer="))
                MailServer = settingValue;

            if (setting.StartsWith("MailPort="))
                Port = settingValue;

            if (setting.StartsWith("RequireAuth="))
                RequireAuth = bSettingValue;


            if (setting.StartsWith("Username="))
                Username = settingValue;

            if (setting.StartsWith("Password="))
                Password = settingValue;

            if (setting.StartsWith("CheckTime="))
            {
                string[] daTime = settingValue.Split(':');

                // This expects the "hh:mm:ss" form written by SaveSettings, for example
                // "22:00:00". A value with any other number of parts leaves dtPick unchanged.
                if (daTime.Length == 3)
                    dtPick.Value = new DateTime(2000, 1, 1, Convert.ToInt32(daTime[0]), Convert.ToInt32(daTime[1]), Convert.ToInt32(daTime[2]));


            }

        }

        private bool StringToBoolean(string obj)
        {
            // Only "0" and "no" (in any case) are false. Any other value, such as "yes" or "1", is
            // true.
            if ((obj == "0") || (obj.ToLower() == "no"))    // We assume values of "0" or "no" to be false, anything else to be true
                return false;
            else
                return true;

        }

        private string BooleanToString(bool obj)
        {
            if (obj == false)       // If the value is false, return "no", otherwise "yes"
                return "no";
            else
                return "yes";
        }

        private void LoadKeywords()
        {

            // On first run the keyword file is created holding one keyword.
            if (!File.Exists(asp + "\\" + "keywords"))  // If there is no existing Keywords config file, go ahead and create one.
            {
                StreamWriter tempFile = new StreamWriter(asp + "\\keywords");

                tempFile.WriteLine("bag of crap");

                tempFile.Close();
                tempFile.Dispose();
            }

            // Now read various keywords one line at a time, and stuff them into the list box...

            StreamReader keywordsFile = new StreamReader(asp + "\\keywords");

            // The list is cleared first so that reloading replaces the keywords instead of
            // appending to them.
            lstKeywords.Items.Clear();


            while (keywordsFile.Peek() != -1)
            {
                string keyword = keywordsFile.ReadLine();

                // Blank lines in the keyword file are skipped.
                if (keyword.Length > 0)
                {
                    lstKeywords.Items.Add(keyword);
                }

            }

            keywordsFile.Close();
            keywordsFile.Dispose();

        }
        


        private void SaveKeywords()
        {
            // Next, dump the keywords into their native format
            StreamWriter keywordsFile = new StreamWriter(asp + "\\keywords");

            // One keyword is written per line, in list order, and that order decides which keyword
            // wins when several match.
            for (int x = 0; x <= lstKeywords.Items.Count - 1; x++)
            {
                keywordsFile.WriteLine(lstKeywords.Items[x]);
            }

            keywordsFile.Close();

        }


        

        private void SaveSettings()
        {

            // Keywords are saved first, then the config file, and each file is fully rewritten.
            SaveKeywords();

            // Dump the data into the settings file.
            StreamWriter settingsFile = new StreamWriter(asp + "\\config");

            settingsFile.WriteLine("Popup=" + BooleanToString(chkNotification.Checked));
            settingsFile.WriteLine("Sound=" + BooleanToString(chkUseSound.Checked));
            settingsFile.WriteLine("Email=" + BooleanToString(chkEmail.Checked));
            settingsFile.WriteLine("EmailAddress=" + txtEmail.Text);
            settingsFile.WriteLine("Program=" + BooleanToString(chkProgram.Checked));
            settingsFile.WriteLine("ProgramPath=" + txtProgram.Text);
            settingsFile.WriteLine("ProgramArgs=" + txtArguments.Text);
            settingsFile.WriteLine("FromEmail=" + EmailAddress);
            settingsFile.WriteLine("MailServer=" + MailServer);
            settingsFile.WriteLine("MailPort=" + Port);
            settingsFile.WriteLine("RequireAuth=" + BooleanToString(RequireAuth));
            settingsFile.WriteLine("Username=" + Username);
            settingsFile.WriteLine("Password=" + Password);

            // TimeOfDay is written as a TimeSpan, which is the form that ParseSetting splits on
            // ':'.
            settingsFile.WriteLine("CheckTime=" + dtPick.Value.TimeOfDay);
            
            settingsFile.Close();
            settingsFile.Dispose();



        }
        #region Setting Enables/Disables
        private void chkNotification_CheckedChanged(object sender, EventArgs e)
        {
            chkUseSound.Enabled = chkNotification.Checked;
        }

        private void chkEmail_CheckedChanged(object sender, EventArgs e)
        {
            txtEmail.Enabled = chkEmail.Checked;
            cmdConfigureMail.Enabled = chkEmail.Checked;
        }

        private void chkProgram_CheckedChanged(object sender, EventArgs e)
        {
            txtProgram.Enabled = chkProgram.Checked;
            cmdBrowse.Enabled = chkProgram.Checked;
            txtArguments.Enabled = chkProgram.Checked;
        }
        #endregion


        private void CheckForKeyword(string woot_com)
        {

            // First, read the content of the web request

            string woot_result = ParseWoot(woot_com);  // get the trimmed version of the title of today's Woot
                      
            Boolean b_gotone = false;      // If we got one, let's exit and configure the window...
            string s_FoundKeyword = null;   // We will store each successful KeywordHit for later use.

            for (int i = 0; i <= lstKeywords.Items.Count-1; i++)
            {
                // The keywords are searched for in the whole downloaded page, not only in the
                // parsed title. The match is a case-insensitive substring test, and the first
                // keyword in list order wins.
                if (woot_com.ToLower().IndexOf(lstKeywords.Items[i].ToString().ToLower()) > -1)
                { // if the keyword is found in the String of the webstream...

                    b_gotone = true;
                    s_FoundKeyword = lstKeywords.Items[i].ToString(); // record the KeywordHit

                    break;
                }
            }

            if (b_gotone == true)
            {                
                if (chkNotification.Checked == true)
                {
                    // ShowDialog blocks this thread, so the e-mail and the program launch below
                    // happen only after the popup is closed.
                    NotifyWindow(woot_result, s_FoundKeyword);   
                }

                // An e-mail is sent only when a recipient address is filled in as well as the box
                // being checked.
                if ((chkEmail.Checked == true) && (txtEmail.Text.Length > 0))
                {                
                    NotifyEmail(woot_result, s_FoundKeyword);   
                }


                // A program is launched only when a path has been chosen as well as the box being
                // checked.
                if (chkProgram.Checked == true && txtProgram.Text.Length > 0)
                {
                 
                    LaunchProgram(woot_result, s_FoundKeyword);
                }

            }

        }





        private void LaunchProgram(string woot_result, string s_FoundKeyword)
        {
            ProcessStartInfo psi = new ProcessStartInfo();
            psi.FileName = txtProgram.Text;
            psi.Arguments = txtArguments.Text;
            // String.Replace is case-sensitive, so only %T and %K in upper case are substituted.
            // Each is replaced by an already-quoted value. For example, the default "%T %K" with
            // title Tote - $9.99 and keyword tote gives "Tote - $9.99" "tote".
            // A batch file is run by cmd.exe, which reads a backslash before a quote as plain text:
            // there each quote is doubled instead, so the shell's metacharacters stay quoted.
            bool batch = Regex.IsMatch(psi.FileName, "\\.(bat|cmd)$", RegexOptions.IgnoreCase);
            psi.Arguments = psi.Arguments.Replace("%T", batch ? QuoteBatchArgument(woot_result) : QuoteArgument(woot_result));
            psi.Arguments = psi.Arguments.Replace("%K", batch ? QuoteBatchArgument(s_FoundKeyword) : QuoteArgument(s_FoundKeyword));
            psi.WindowStyle = ProcessWindowStyle.Normal;
            Process.Start(psi);

        }

        // Escapes double quotes (and the backslashes before them) so a value can't break out of its argument
        private static string EscapeArgument(string value)
        {
            if (string.IsNullOrEmpty(value))
                return "";

            // Each run of backslashes that comes before a double quote is doubled, and the quote
            // gets its own backslash, following the Windows command-line parsing rules. For
            // example, a"b becomes a\"b, and a\"b becomes a\\\"b, so the quote stays inside the
            // argument.
            return Regex.Replace(value, "(\\\\*)\"", "$1$1\\\"");
        }

        // Wraps a value in double quotes so it is passed as a single argument
        private static string QuoteArgument(string value)
        {
            string escaped = EscapeArgument(value);
            // Trailing backslashes are doubled so that the closing quote added below is not read
            // as escaped. For example, C:\dir\ becomes "C:\dir\\".
            escaped = Regex.Replace(escaped, "(\\\\+)$", "$1$1");
            return "\"" + escaped + "\"";
        }

        // Wraps a value in double quotes for cmd.exe, doubling each quote inside it
        private static string QuoteBatchArgument(string value)
        {
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }



        private void NotifyEmail(String woot_result, string s_FoundKeyword)
        {

           
            // The message file is overwritten on every send and must be closed before the mailer
            // starts, because the mailer's first argument ("msg") names it.
            StreamWriter message = new StreamWriter(asp + "\\msg");

            message.WriteLine("Woot! The keyword \"" + s_FoundKeyword + "\" was found!\r\n\r\n" + woot_result + "\r\n\r\nVisit http://www.woot.com to check it out!");

            message.Close();
            message.Dispose();

            ProcessStartInfo psi = new ProcessStartInfo();

            psi.WindowStyle = ProcessWindowStyle.Hidden;
            psi.UseShellExecute = false;
            // The mailer is expected to sit in the application folder.
            psi.FileName = asp + "\\blat.dll";
            psi.WorkingDirectory = asp;     // The mailer reads "msg" from its working folder
            // Every user-supplied value goes through QuoteArgument, so spaces or quotes in an
            // address, server or subject stay inside a single argument.
            psi.Arguments = "msg -to " + QuoteArgument(txtEmail.Text) + " -f " + QuoteArgument(EmailAddress) + " -server " + QuoteArgument(MailServer) + " -port " + QuoteArgument(Port) + " -subject " + QuoteArgument("Woot Notification - " + woot_result);

            if (RequireAuth)
            { // we  need to put the authentication stuff in there
                // The credentials are added only when authentication is enabled in the mail
                // settings.
                psi.Arguments += " -u " + QuoteArgument(Username) +  " -pw " + QuoteArgument(Password);
            }
             

            psi.RedirectStandardOutput = true;



            Process p = Process.Start(psi);
            

            p.WaitForExit();
            
            p.StandardOutput.ReadToEnd();      // the mailer's output is not used
            p.Dispose();
            

        }


        

        private void NotifyWindow(string woot_result, string s_FoundKeyword)
        {
            NotifyWindow nw = new NotifyWindow();
            
            // The popup text is passed through Tag, and FoundKeyword carries the heading.
            nw.Tag = woot_result + "\nKeyword \"" + s_FoundKeyword + "\" found.\nClick here to go to the site.";       // send the information to the NotifyWindow using the Tag property
            
            nw.TopMost = true;
            
            nw.FoundKeyword = "Keyword Found!";

            if (chkUseSound.Checked == true)
            {
                SoundPlayer wavPlayer = new SoundPlayer();

                // The sound file is expected in the application folder.
                wavPlayer.SoundLocation = asp + "\\notify.wav";
                wavPlayer.Play();

                wavPlayer.Dispose();
            }

            // OK opens the site in the default browser.
            if (nw.ShowDialog() == DialogResult.OK)
            {
                Process.Start("http://www.woot.com");
                
                
            }

            nw.Dispose();

        }

        private void tmrRefresh_Tick(object sender, EventArgs e)
        {
  
            // Only the time of day in dtPick is compared; its date part is ignored. The 900 ms
            // interval is shorter than a second so the matching second is normally not stepped
            // over between ticks; when two ticks fall inside it, only the first starts a check.
            if ((DateTime.Now.Hour == dtPick.Value.Hour) &&
                (DateTime.Now.Minute == dtPick.Value.Minute) &&
                (DateTime.Now.Second == dtPick.Value.Second) &&
                (DateTime.Now - lastCheck).TotalSeconds > 1)   // Time to do a check!
            {
                lastCheck = DateTime.Now;

                System.Threading.Thread th = new System.Threading.Thread(CheckWootAuto);


                th.SetApartmentState(System.Threading.ApartmentState.STA);
                th.Start();

            }
        }


        /// <summary>
        /// This is run on its own thread so that a slow download does not block the UI thread that
        /// drives the timer.
        /// </summary>
        private void CheckWootAuto()  // Internal procedure for Check Woot Auto- this is used within the Timer event (and the menu)
                                      // so we want it in a procedure on it's own, so we don't choke the event if there is a timeout in communication
        {
            byte[] whole;   // This will be the raw bytes from the webstream
            WebClient wc = new WebClient();     // get our webclient


            try
            {
                whole = wc.DownloadData("http://www.woot.com"); // Let's download the data from Woot.com
            }
            catch (WebException)    // The site could not be reached or did not answer
            {
                eh.Handle(30);
                return;
            }

            wc.Dispose();                                   // We are clean.

            CheckForKeyword(Encoding.UTF8.GetString(whole));   // Evaluate it for Keywords
           
        }

        private void mnuTodaysWoot_Click(object sender, EventArgs e)
        {
            System.Threading.Thread th = new System.Threading.Thread(ShowTodaysWoot);
            th.Start();
        }

        private void cmdConfigureMail_Click(object sender, EventArgs e)
        {
            // The mail settings are copied in and copied back only on OK. They reach disk only
            // when Save is pressed in this form.
            MailConfig mc = new MailConfig();
            mc.EmailAddress = EmailAddress;
            mc.MailServer = MailServer;
            mc.RequireAuth = RequireAuth;
            mc.UserName = Username;
            mc.Password = Password;
            mc.Port = Port;

            DialogResult result = mc.ShowDialog();

            if (result == DialogResult.OK)
            {
                EmailAddress = mc.EmailAddress;
                MailServer = mc.MailServer;
                RequireAuth = mc.RequireAuth;
                Username = mc.UserName;
                Password = mc.Password;
                Port = mc.Port;
            }
            mc.Dispose();
        }

        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog openfile = new OpenFileDialog();
            openfile.Filter = "Executables (*.exe)|*.exe|Batch Files (*.bat;*.cmd)|*.bat;*.cmd";
            openfile.Title = "Choose a program to launch";

            if (openfile.ShowDialog() == DialogResult.OK)
                txtProgram.Text = openfile.FileName;

            openfile.Dispose();
        }

        private void mnuAbout_Click(object sender, EventArgs e)
        {
            About ab = new About();
            ab.StartPosition = FormStartPosition.CenterScreen;
            ab.ShowDialog();
            ab.Dispose();
        }
        }

    #region ErrorHandler
        class ErrorHandler
        {

            /// <summary>
            /// Codes other than 10, 20 and 30 show nothing.
            /// </summary>
            public void Handle(int iErrorNum)
            {
                switch (iErrorNum)
                {
                    case 10:
                        System.Windows.Forms.MessageBox.Show("ERROR 10\nWootificator could not parse the Woot.com homepage for the Woot item title.\nTry re-installing Wootificator, and contact the author to report this problem.", "Wootificator Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case 20:
                        System.Windows.Forms.MessageBox.Show("ERROR 20\nWootificator could not parse the Woot.com homepage for the Woot item price.\nTry re-installing Wootificator, and contact the author to report this problem.", "Wootificator Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case 30:
                        System.Windows.Forms.MessageBox.Show("ERROR 30\nWootificator was unable to retrieve the website, Woot.com\nAre you connected to the internet yet?", "Wootificator Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;


                }
            }
        }
    #endregion 


}
