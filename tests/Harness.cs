using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Wootificator;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Runs a real Configure form on a fresh temp data folder (its private field asp), with the deal
// site's page served on 127.0.0.1 by the WootServer stand-in and reached through the web proxy.
sealed class Harness : IDisposable
{
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

    public readonly string Folder = Path.Combine(Path.GetTempPath(), "wootificator-" + Guid.NewGuid());
    public Configure Form;
    readonly TcpListener site = new TcpListener(IPAddress.Loopback, 0);

    public Harness()
    {
        Directory.CreateDirectory(Folder);
        site.Start();
        new Thread(() => { try { WootServer.Program.Serve(site, InFolder("page.html")); } catch (Exception) { } }) { IsBackground = true }.Start();
        WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", ((IPEndPoint)site.LocalEndpoint).Port);
    }

    public string InFolder(string name)
    {
        return Path.Combine(Folder, name);
    }

    public void Create()
    {
        if (Form != null)
            Form.Dispose();
        Form = new Configure();
        typeof(Configure).GetField("asp", Private).SetValue(Form, Folder);
    }

    // Opens Configure on the folder: its Load reads the files and hides it.
    public void Start()
    {
        Create();
        Form.Show();
    }

    // The two elements that ParseWoot reads.
    public void SetPage(string title, string price)
    {
        File.WriteAllText(InFolder("page.html"), "<h2 id=\"ContentPlaceHolder_TitleHeader\">" + title + "</h2><span id=\"PriceSpan\">" + price + "</span>");
    }

    public T Get<T>(string field)
    {
        return (T)typeof(Configure).GetField(field, Private).GetValue(Form);
    }

    public void Call(string method, params object[] args)
    {
        typeof(Configure).GetMethod(method, Private).Invoke(Form, args);
    }

    // A menu item's or a button's PerformClick.
    public void Click(string field)
    {
        object item = Get<object>(field);
        item.GetType().GetMethod("PerformClick").Invoke(item, null);
    }

    // Clicks what opens a modal dialog of type T, and answers the dialog with act on its thread.
    public void ClickModal<T>(string field, Action<T> act) where T : Form
    {
        Task answer = Task.Run(() => { T dialog = WaitFor<T>(); dialog.Invoke((Action)(() => act(dialog))); });
        Click(field);
        answer.Wait();
    }

    public static T Find<T>(Control parent, string name) where T : Control
    {
        return (T)parent.Controls.Find(name, true).Single();
    }

    // Waits, pumping this thread's messages, for an open form of type T that match accepts.
    public static T WaitFor<T>(Func<T, bool> match = null) where T : Form
    {
        for (int i = 0; i < 300; i++)
        {
            Application.DoEvents();
            T form = Application.OpenForms.OfType<T>().ToArray().FirstOrDefault(f => f.IsHandleCreated && (match == null || match(f)));
            if (form != null)
                return form;
            Thread.Sleep(50);
        }
        throw new TimeoutException(typeof(T).Name + " did not open");
    }

    // Waits for the program's error box, closes it, and returns its text (kept by Mono's own form).
    public static string CloseErrorBox()
    {
        Form box = WaitFor<Form>(f => f.Text == "Wootificator Error");
        string text = (string)box.GetType().GetField("msgbox_text", Private).GetValue(box);
        CloseOnItsThread(box);
        for (int i = 0; i < 50 && !box.IsDisposed; i++)
            Thread.Sleep(20);
        return text;
    }

    // The site stops answering, so the next download fails.
    public void StopSite()
    {
        site.Stop();
    }

    public static void CloseOnItsThread(Form form)
    {
        form.Invoke((Action)form.Close);
    }

    public void Dispose()
    {
        if (Form != null)
            Form.Dispose();
        site.Stop();
        Directory.Delete(Folder, true);
    }
}
