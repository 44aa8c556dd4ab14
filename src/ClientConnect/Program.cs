/*
 * Runs ClientManager.Instance.Connect to completion on a separate STA thread, then starts the
 * Windows Forms message loop with formLogin.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using ClientConnect;

namespace ClientConnect
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Thread sslThread = new Thread(() => ClientManager.Instance.Connect());
            sslThread.SetApartmentState(ApartmentState.STA);
            sslThread.Start();
            // Join blocks Main until Connect returns, so the login form opens only after that call
            // finishes.
            sslThread.Join();

            Application.Run(new formLogin());
        }
    }
}
