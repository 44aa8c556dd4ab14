/*
 * Starts the game-server stand-in once, on the port that tests/App.config names, gives each test
 * fresh data on it, and signs in through the launcher's own login form, as the program does.
 */
extern alias server;

using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClientConnect;
using server::GameServer;
using GunnyClient.RALVOTO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    internal static class Launcher
    {
        /// <summary>
        /// Created by the first Start and reused by later ones, which reset it rather than start a
        /// second server on the port.
        /// </summary>
        private static Server server;

        internal static Server Server => server;

        internal static Server Start()
        {
            // Disposes forms a previous test left open, calling StopTimers on launcher windows
            // first; the list is copied because disposing removes a form from
            // Application.OpenForms during enumeration.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                (form as PlayGame11)?.Call("StopTimers");
                form.Dispose();
            }
            if (server == null)
            {
                server = new Server(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json"));
                server.Start(18788);
            }
            else
            {
                server.Reset();
            }
            // Clears the shared client's servers, session and play key before reconnecting, so
            // nothing from the previous sign-in carries over.
            ClientManager.Instance.Servers.Clear();
            ClientManager.Instance.EndSession();
            ClientManager.Instance.PlayKey = null;
            ClientManager.Instance.Connect();
            return server;
        }

        internal static formLogin Login(string user, string password)
        {
            formLogin login = new formLogin();
            login.userTextBox.Text = user;
            login.passwordTextBox.Text = password;
            // The form is never shown, and Button.PerformClick does nothing on a control that
            // cannot be selected, so the click handler is called directly.
            login.LoginButton_Click(login.loginButton, EventArgs.Empty);
            return login;
        }

        internal static PlayGame11 SignIn(string user = "player1", string password = "secret123")
        {
            Start();
            Login(user, password);
            return Application.OpenForms.OfType<PlayGame11>().Single();
        }

        internal static PlayGame11 Play(string user = "player1")
        {
            PlayGame11 game = SignIn(user, user == "player1" ? "secret123" : "welcome1");
            game.Call("OnServerSelected", game.playButton, EventArgs.Empty);
            return game;
        }

        /// <summary>
        /// Pumps the test thread's messages until the condition holds, for at most five seconds.
        /// </summary>
        internal static bool Until(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(5);
            while (!condition() && DateTime.Now < end)
            {
                // DoEvents runs queued messages and WinForms timer ticks on this thread; the sleep
                // keeps the loop from spinning.
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return condition();
        }

        /// <summary>
        /// Runs action on the newest open form of type T once one opens while body runs.
        /// </summary>
        internal static void WhenOpen<T>(Action<T> action, Action body) where T : Form
        {
            // A WinForms timer ticks only while this thread pumps messages, so it also fires
            // inside a modal loop that body enters, such as a message box.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                T form = Application.OpenForms.OfType<T>().LastOrDefault();
                if (form != null)
                {
                    timer.Stop();
                    action(form);
                }
            };
            timer.Start();
            body();
            timer.Dispose();
        }

        internal static object Call(this object target, string method, params object[] args)
        {
            // Finds a method of any visibility by name; an overloaded name makes GetMethod throw,
            // and a missing one leaves null for Invoke.
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, args);
        }

        internal static T Get<T>(this object target, string field)
        {
            // Only fields declared on the runtime type itself are found; the cast throws if T does
            // not match.
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }
    }
}
