using System;
using System.Windows.Forms;

namespace Wootificator
{
    static class Program
    {
        // Configure is the main form; its Load hides it and leaves the tray icon.
        [STAThread]
        static void Main()
        {
            Application.Run(new Configure());
        }
    }
}
