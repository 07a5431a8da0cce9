using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Wootificator;
using Xunit;

public class StartTests
{
    [Fact]
    public void FirstRunWritesDefaultsAndSitsInTheTray()
    {
        using (Harness h = new Harness())
        {
            h.Start();

            Assert.False(h.Form.Visible);
            Assert.True(h.Get<NotifyIcon>("ni").Visible);
            Assert.Equal(new[] { "Check Woot", "Today's Woot", "-", "Configuration", "About Wootificator", "-", "Exit" },
                h.Get<NotifyIcon>("ni").ContextMenu.MenuItems.Cast<MenuItem>().Select(m => m.Text));
            Assert.Contains("Popup=yes", File.ReadAllLines(h.InFolder("config")));
            Assert.Equal(new[] { "bag of crap" }, File.ReadAllLines(h.InFolder("keywords")));
            Assert.Equal(new object[] { "bag of crap" }, h.Get<ListBox>("lstKeywords").Items.Cast<object>());
        }
    }

    [Fact]
    public void ExitEndsTheProgram()
    {
        using (Harness h = new Harness())
        {
            // As in Program.Main: Application.Run returns once Exit has ended the program.
            Thread program = new Thread(() =>
            {
                h.Create();
                h.Form.Load += (s, e) => h.Form.BeginInvoke((Action)(() => h.Click("mnuExit")));
                Application.Run(h.Form);
            });
            program.Start();

            Assert.True(program.Join(10000));
            Assert.True(h.Form.IsDisposed);
            Assert.False(h.Get<NotifyIcon>("ni").Visible);
        }
    }

    [Fact]
    public void AboutShowsNameAndVersionUntilOk()
    {
        using (Harness h = new Harness())
        {
            h.Start();
            string shown = null;
            h.ClickModal<About>("mnuAbout", d => { shown = Harness.Find<Label>(d, "lblName").Text; Harness.Find<Button>(d, "cmdOK").PerformClick(); });

            Assert.Equal("Wootificator " + typeof(Configure).Assembly.GetName().Version, shown);
        }
    }
}

public class ConfigurationTests
{
    [Fact]
    public void SaveKeepsTheEditsAndCancelDropsThem()
    {
        using (Harness h = new Harness())
        {
            h.Start();
            h.Click("mnuConfig");
            Assert.True(h.Form.Visible);

            TextBox add = Harness.Find<TextBox>(h.Form, "txtAdd");
            add.Text = "tote";
            h.Click("cmdAdd");
            add.Text = "lamp";
            h.Call("txtAdd_KeyPress", add, new KeyPressEventArgs('\r'));
            h.Call("txtAdd_KeyPress", add, new KeyPressEventArgs('\r'));   // the box is empty now
            ListBox keywords = h.Get<ListBox>("lstKeywords");
            Assert.Equal(new object[] { "bag of crap", "tote", "lamp" }, keywords.Items.Cast<object>());
            keywords.SelectedItem = "bag of crap";
            h.Click("cmdRemove");
            Assert.Equal("", add.Text);

            h.Get<CheckBox>("chkNotification").Checked = false;
            Assert.False(h.Get<CheckBox>("chkUseSound").Enabled);
            h.Get<CheckBox>("chkEmail").Checked = true;
            Assert.True(h.Get<Button>("cmdConfigureMail").Enabled);
            h.Get<TextBox>("txtEmail").Text = "you@there.test";
            h.Get<CheckBox>("chkProgram").Checked = true;
            Assert.True(h.Get<Button>("cmdBrowse").Enabled && h.Get<TextBox>("txtArguments").Enabled);
            h.Get<TextBox>("txtProgram").Text = "/bin/true";
            h.Get<TextBox>("txtArguments").Text = "%K";
            h.Get<DateTimePicker>("dtPick").Value = new DateTime(2000, 1, 1, 22, 30, 15);
            h.Click("cmdSave");
            Assert.False(h.Form.Visible);

            // What the window shows: keywords, then each option as checked/enabled, then the texts.
            Func<string> shown = () => string.Join(" | ", string.Join(",", h.Get<ListBox>("lstKeywords").Items.Cast<object>()),
                string.Join(" ", new[] { "chkNotification", "chkUseSound", "chkEmail", "chkProgram" }.Select(c => h.Get<CheckBox>(c).Checked + "/" + h.Get<CheckBox>(c).Enabled)),
                string.Join(" ", new[] { "txtEmail", "txtProgram", "txtArguments" }.Select(t => h.Get<TextBox>(t).Text + "/" + h.Get<TextBox>(t).Enabled)),
                h.Get<DateTimePicker>("dtPick").Value.TimeOfDay);
            string saved = "tote,lamp | False/True False/False True/True True/True | you@there.test/True /bin/true/True %K/True | 22:30:15";
            h.Start();
            Assert.Equal(saved, shown());

            h.Click("mnuConfig");
            add = Harness.Find<TextBox>(h.Form, "txtAdd");
            add.Text = "junk";
            h.Click("cmdAdd");
            h.Get<CheckBox>("chkEmail").Checked = false;
            h.Click("cmdCancel");
            h.Click("mnuConfig");
            Assert.Equal(saved, shown());
        }
    }

    [Fact]
    public void MailSettingsConfirmedWithOkAreSavedAndCancelKeepsThem()
    {
        using (Harness h = new Harness())
        {
            h.Start();
            h.Click("mnuConfig");
            h.Get<CheckBox>("chkEmail").Checked = true;
            bool loginFieldsWereOff = false, loginFieldsOn = false;
            h.ClickModal<MailConfig>("cmdConfigureMail", d =>
            {
                loginFieldsWereOff = !Harness.Find<TextBox>(d, "txtUserName").Enabled && !Harness.Find<TextBox>(d, "txtPassword").Enabled;
                Harness.Find<TextBox>(d, "txtEmailAddress").Text = "me@here.test";
                Harness.Find<TextBox>(d, "txtMailServer").Text = "smtp.here.test";
                Harness.Find<TextBox>(d, "txtPort").Text = "2525";
                Harness.Find<CheckBox>(d, "chkRequireAuth").Checked = true;
                loginFieldsOn = Harness.Find<TextBox>(d, "txtUserName").Enabled && Harness.Find<TextBox>(d, "txtPassword").Enabled;
                Harness.Find<TextBox>(d, "txtUserName").Text = "bob";
                Harness.Find<TextBox>(d, "txtPassword").Text = "secret";
                Harness.Find<Button>(d, "cmdOK").PerformClick();
            });
            h.ClickModal<MailConfig>("cmdConfigureMail", d =>
            {
                Harness.Find<TextBox>(d, "txtMailServer").Text = "other.test";
                Harness.Find<Button>(d, "cmdCancel").PerformClick();
            });
            h.Click("cmdSave");

            Assert.True(loginFieldsWereOff && loginFieldsOn);
            string[] saved = { "FromEmail=me@here.test", "MailServer=smtp.here.test", "MailPort=2525", "RequireAuth=yes", "Username=bob", "Password=secret" };
            Assert.Empty(saved.Except(File.ReadAllLines(h.InFolder("config"))));

            h.Start();
            h.Click("mnuConfig");
            string shown = null;
            h.ClickModal<MailConfig>("cmdConfigureMail", d =>
            {
                shown = string.Join(" ", d.EmailAddress, d.MailServer, d.Port, d.RequireAuth, d.UserName, d.Password);
                Harness.Find<Button>(d, "cmdCancel").PerformClick();
            });
            Assert.Equal("me@here.test smtp.here.test 2525 True bob secret", shown);
        }
    }
}

public class TodaysWootTests
{
    [Fact]
    public void ShowsTitleAndPrice()
    {
        using (Harness h = new Harness())
        {
            h.SetPage("Cotton Tote", "$9.99");
            h.Start();
            h.Click("mnuTodaysWoot");

            NotifyWindow popup = Harness.WaitFor<NotifyWindow>();
            Assert.Equal("Today's Woot", popup.FoundKeyword);
            Assert.Equal("Cotton Tote - $9.99", Harness.Find<Label>(popup, "lblText").Text);
            Harness.CloseOnItsThread(popup);
        }
    }

    [Fact]
    public void PageWithoutTheTitleShowsError10Then30AndNoPopup_SiteDownShows30()
    {
        using (Harness h = new Harness())
        {
            File.WriteAllText(h.InFolder("page.html"), "<span id=\"PriceSpan\">$9.99</span>");
            h.Start();
            h.Click("mnuTodaysWoot");

            Assert.StartsWith("ERROR 10", Harness.CloseErrorBox());
            Assert.StartsWith("ERROR 30", Harness.CloseErrorBox());
            Thread.Sleep(500);
            Assert.Empty(Application.OpenForms.OfType<NotifyWindow>());

            h.StopSite();
            h.Click("mnuTodaysWoot");
            Assert.StartsWith("ERROR 30", Harness.CloseErrorBox());
        }
    }
}

public class CheckWootTests
{
    // Keywords in list order, a popup with sound, and a program that writes down its arguments.
    static string Setup(Harness h, params string[] more)
    {
        string args = h.InFolder("args");
        File.WriteAllText(h.InFolder("launch"), "#!/bin/sh\nprintf '%s\\n' \"$@\" > " + args + "\n");
        Process.Start("chmod", "+x " + h.InFolder("launch")).WaitForExit();
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "notify.wav"), h.InFolder("notify.wav"));
        File.WriteAllLines(h.InFolder("keywords"), new[] { "lamp", "café", "tote" });
        File.WriteAllLines(h.InFolder("config"), new[] { "Popup=yes", "Sound=yes", "Program=yes", "ProgramPath=" + h.InFolder("launch"), "ProgramArgs=%T %K" }.Concat(more));
        h.Start();
        return args;
    }

    [Fact]
    public void KeywordInAnotherCaseShowsPopupThenLaunchesProgram_NoKeywordDoesNothing_SiteDownShows30()
    {
        using (Harness h = new Harness())
        {
            string args = Setup(h);
            h.SetPage("Wool Hat", "$5.00");
            h.Click("mnuCheck");
            Thread.Sleep(1500);
            Assert.Empty(Application.OpenForms.OfType<NotifyWindow>());
            Assert.False(File.Exists(args));

            // A UTF-8 page: "café" matches "Café", and comes before "tote" in the list.
            h.SetPage("Café Tote", "$9.99");
            h.Click("mnuCheck");
            NotifyWindow popup = Harness.WaitFor<NotifyWindow>();
            Assert.Equal("Keyword Found!", popup.FoundKeyword);
            Assert.Equal("Café Tote - $9.99\nKeyword \"café\" found.\nClick here to go to the site.", popup.Tag);
            Assert.False(File.Exists(args));
            Harness.CloseOnItsThread(popup);

            for (int i = 0; i < 100 && !File.Exists(args); i++)
                Thread.Sleep(100);
            Thread.Sleep(200);
            Assert.Equal(new[] { "Café Tote - $9.99", "café" }, File.ReadAllLines(args));

            h.StopSite();
            h.Click("mnuCheck");
            Assert.StartsWith("ERROR 30", Harness.CloseErrorBox());
        }
    }

    [Fact]
    public void TimerStartsTheCheckAtTheSetTime()
    {
        using (Harness h = new Harness())
        {
            Setup(h, "Program=no");
            h.SetPage("Cotton Tote", "$9.99");
            h.Get<DateTimePicker>("dtPick").Value = DateTime.Now.AddSeconds(2);

            NotifyWindow popup = Harness.WaitFor<NotifyWindow>();
            Assert.Equal("Keyword Found!", popup.FoundKeyword);
            Harness.CloseOnItsThread(popup);
        }
    }

    [Fact]
    public void EmailGoesThroughTheMailerWithLogin()
    {
        using (Harness h = new Harness())
        {
            TcpListener smtp = new TcpListener(IPAddress.Loopback, 0);
            smtp.Start();
            Task<string> received = Task.Run(() => ReceiveMail(smtp));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "blat.dll"), h.InFolder("blat.dll"));
            Setup(h, "Popup=no", "Program=no", "Email=yes", "EmailAddress=you@there.test", "FromEmail=me@here.test", "MailServer=127.0.0.1",
                "MailPort=" + ((IPEndPoint)smtp.LocalEndpoint).Port, "RequireAuth=yes", "Username=bob", "Password=secret");
            h.SetPage("Cotton Tote", "$9.99");
            h.Click("mnuCheck");

            Assert.True(received.Wait(30000));
            smtp.Stop();
            string mail = received.Result;
            Assert.Contains("AUTH PLAIN " + Convert.ToBase64String(Encoding.UTF8.GetBytes("\0bob\0secret")), mail);
            Assert.Contains("MAIL FROM:<me@here.test>", mail);
            Assert.Contains("RCPT TO:<you@there.test>", mail);
            Assert.Contains("Subject: Woot Notification - Cotton Tote - $9.99", mail);
            Assert.Contains("Woot! The keyword \"tote\" was found!", mail);
            Assert.Contains("Cotton Tote - $9.99", mail.Substring(mail.IndexOf("was found!")));
        }
    }

    // One SMTP session on 127.0.0.1, offering a plain login; returns what the client sent.
    static string ReceiveMail(TcpListener smtp)
    {
        using (TcpClient client = smtp.AcceptTcpClient())
        {
            StreamReader reader = new StreamReader(client.GetStream());
            StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
            StringBuilder got = new StringBuilder();
            bool data = false;
            writer.WriteLine("220 localhost");
            for (string line; (line = reader.ReadLine()) != null && line != "QUIT";)
            {
                got.AppendLine(line);
                string verb = line.Split(' ')[0].ToUpperInvariant();
                if (data)
                {
                    if (line == ".")
                    {
                        data = false;
                        writer.WriteLine("250 queued");
                    }
                }
                else if (verb == "EHLO")
                    writer.WriteLine("250-localhost\r\n250 AUTH PLAIN");
                else if (verb == "AUTH")
                    writer.WriteLine("235 ok");
                else if (verb == "DATA")
                {
                    data = true;
                    writer.WriteLine("354 go on");
                }
                else
                    writer.WriteLine("250 ok");
            }
            writer.WriteLine("221 bye");
            return got.ToString();
        }
    }
}
