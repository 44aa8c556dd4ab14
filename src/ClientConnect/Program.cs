/*
 * Runs ClientManager.Instance.Connect to completion on a separate STA thread, then starts the
 * Windows Forms message loop with formLogin.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace ClientConnect
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Thread connectThread = new Thread(() => ClientManager.Instance.Connect());
            connectThread.SetApartmentState(ApartmentState.STA);
            connectThread.Start();
            // Join blocks Main until Connect returns, so the login form opens only after that call
            // finishes.
            connectThread.Join();

            Application.Run(new formLogin());
        }
    }
}
