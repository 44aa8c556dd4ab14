/*
 * Logs the player out of the game form: it ends the session, asks for confirmation, and on Yes
 * clears the current user, closes the form, starts an external process, empties cache and data
 * folders and then reopens the login form. The folders lie under installDirectory, dataDirectory
 * and the user's application-data folder. ClearDirectory and DeleteDirectoryContents delete a
 * folder's files and then each subfolder with its whole tree, keeping the folder itself.
 * RestartApplication moves itself onto the form's thread before disposing the form.
 */
using ClientConnect;
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using GunnyClient.Config.Class;

namespace GunnyClient.RALVOTO {
    public partial class PlayGame11 : Form {
        private void HandleLogoutClick(object sender, EventArgs e) {
            // The session is ended before the question is asked, so answering No still leaves it
            // ended.
            ClientManager.Instance.EndSession();
            DialogResult answer = MessageBox.Show(StringDecoder.Decode(""), StringDecoder.Decode(""), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (answer == DialogResult.Yes) {
                ClientManager.Instance.CurrentUser = null;
                // Timers are stopped only when the window reported ready state 4 and the Dispose
                // call left it disposed; otherwise the window is neither disposed nor are timers
                // stopped.
                if (gameWindow.FlashProperty_ReadyState == 4) {
                    gameWindow.Dispose();
                    if (gameWindow.IsDisposed) {
                        StopTimers();
                    }
                }
                Close();
                // With the call inside ClearLocalData, logout starts this same process three
                // times.
                StartExternalProcess();
                StartExternalProcess();
                DirectoryInfo firstCache = new DirectoryInfo(installDirectory + StringDecoder.Decode(""));
                DirectoryInfo secondCache = new DirectoryInfo(installDirectory + StringDecoder.Decode(""));
                ClearDirectory(firstCache);
                ClearDirectory(secondCache);
                string firstFolder = installDirectory + StringDecoder.Decode("");
                string secondFolder = installDirectory + StringDecoder.Decode("");
                if (Directory.Exists(firstFolder)) {
                    DeleteDirectoryContents(firstFolder);
                }
                if (Directory.Exists(secondFolder)) {
                    DeleteDirectoryContents(secondFolder);
                }
                string dataFolder = Path.Combine(dataDirectory, StringDecoder.Decode(""));
                DeleteMatchingFolders(dataFolder);
                ClearLocalData(true);
                RestartApplication(true);
            }
        }
        /// <summary>
        /// A missing folder is skipped silently. Delete failures are not caught here and propagate
        /// up through HandleLogoutClick, stopping the remaining cleanup.
        /// </summary>
        private void ClearDirectory(DirectoryInfo directory) {
            if (!directory.Exists) {
                return;
            }
            System.IO.FileInfo[] files = directory.GetFiles();
            int fileIndex = 0;
            while (fileIndex < files.Length) {
                files[fileIndex].Delete();
                fileIndex++;
            }
            DirectoryInfo[] subdirectories = directory.GetDirectories();
            int directoryIndex = 0;
            while (directoryIndex < subdirectories.Length) {
                subdirectories[directoryIndex].Delete(true);
                directoryIndex++;
            }
        }
        /// <summary>
        /// Does the same work as ClearDirectory but without the existence check, so callers test
        /// Directory.Exists first.
        /// </summary>
        private void DeleteDirectoryContents(string path) {
            DirectoryInfo directory = new DirectoryInfo(path);
            System.IO.FileInfo[] files = directory.GetFiles();
            int fileIndex = 0;
            while (fileIndex < files.Length) {
                FileInfo file = files[fileIndex];
                file.Delete();
                fileIndex++;
            }
            DirectoryInfo[] subdirectories = directory.GetDirectories();
            int directoryIndex;
            for (directoryIndex = 0; directoryIndex < subdirectories.Length; directoryIndex++) {
                DirectoryInfo subdirectory = subdirectories[directoryIndex];
                subdirectory.Delete(true);
            }
        }
        /// <summary>
        /// Off the UI thread it only wraps the form and flag in a RestartContext, runs its Run
        /// through Invoke and returns. The dispose and restart below run only on the form's own
        /// thread.
        /// </summary>
        public void RestartApplication(bool restart) {
            RestartContext context = new RestartContext();
            context.form = this;
            context.restart = restart;
            if (this.InvokeRequired) {
                this.Invoke(new MethodInvoker(context.Run));
                return;
            }
            Dispose();
            Thread loginThread = new Thread(new ThreadStart(RunLoginForm));
            // Windows Forms needs a single-threaded apartment for the new message loop that
            // Application.Run starts.
            loginThread.SetApartmentState(ApartmentState.STA);
            loginThread.Start();
        }
        private void RunLoginForm() {
            formLogin loginForm = new formLogin();
            Application.Run(loginForm);
        }
        /// <summary>
        /// Any exception, such as a missing root path, ends the whole walk silently, including any
        /// deletions not yet reached.
        /// </summary>
        private void DeleteMatchingFolders(string path) {
            try {
                string serverId = StringDecoder.Decode("");
                // The loop does not stop early, so the last setting whose Code matches supplies
                // serverId.
                foreach (Config_Launcher_DefaultValue setting in ClientManager.Instance.Settings) {
                    if (setting.Code == StringDecoder.Decode("")) {
                        serverId = setting.Value.ToString();
                    }
                }
                string[] folders = Directory.GetDirectories(path);
                int index = 0;
                while (index < folders.Length) {
                    string folder = folders[index];
                    bool matches = folder.Contains(StringDecoder.Decode("") + serverId) || folder.Contains(StringDecoder.Decode(""));
                    if (matches) {
                        if (Directory.Exists(folder)) {
                            Directory.Delete(folder, true);
                        }
                    } else {
                        // Only folders that do not match are searched further, so a matched folder
                        // is removed whole without visiting its children.
                        DeleteMatchingFolders(folder);
                    }
                    index++;
                }
            } catch {
            }
        }
        /// <summary>
        /// The outer catch hides every failure, so a folder that cannot be emptied skips all steps
        /// after it.
        /// </summary>
        public void ClearLocalData(bool clearAll = true) {
            try {
                string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                string firstFolder = dataDirectory + StringDecoder.Decode("");
                string secondFolder = dataDirectory + StringDecoder.Decode("");
                string userFolder = appData + StringDecoder.Decode("") + formLogin.SignedInUser;
                StartExternalProcess();
                if (Directory.Exists(firstFolder)) {
                    DeleteDirectoryContents(firstFolder);
                }
                if (Directory.Exists(secondFolder)) {
                    DeleteDirectoryContents(secondFolder);
                }
                if (Directory.Exists(userFolder)) {
                    DeleteDirectoryContents(userFolder);
                }
                // If the first File.Delete throws, the second is skipped. A missing file does not
                // throw, since File.Delete ignores files that do not exist.
                try {
                    File.Delete(appData + StringDecoder.Decode("") + formLogin.SignedInUser + StringDecoder.Decode(""));
                    File.Delete(appData + formLogin.SignedInUser + StringDecoder.Decode(""));
                } catch {
                }
            } catch {
            }
        }
        /// <summary>
        /// A failure to start the process is swallowed, so logout continues either way.
        /// </summary>
        private void StartExternalProcess() {
            try {
                Process.Start(StringDecoder.Decode(""), StringDecoder.Decode(""));
            } catch {
            }
        }
    }
}
