using System;
using System.Windows.Forms;

namespace ExpoMRF4Utility
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // As WinForms does by default on Windows, an exception from an event handler is shown
            // and the program goes on.
            Application.ThreadException += (sender, e) => MessageBox.Show(e.Exception.Message);
            Application.Run(new MainWindow());
        }
    }
}
