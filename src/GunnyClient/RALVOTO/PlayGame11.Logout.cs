using ClientConnect;
using System;
using System.IO;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Net.Http;
using System.Threading;
using System.Resources;

namespace GunnyClient.RALVOTO {
    public partial class PlayGame11 : Form {
        private void HandleLogoutClick(object sender, EventArgs e) {
            ClientManager.Instance.EndSession();
            DialogResult answer = MessageBox.Show(StringDecoder.Decode(""), StringDecoder.Decode(""), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            bool confirmed = answer == DialogResult.Yes;
            bool shouldLogout = confirmed;
            while (shouldLogout) {
                ClientManager.Instance.CurrentUser = null;
                int readyState = gameWindow.FlashProperty_ReadyState;
                bool isLoaded = readyState == 4;
                bool shouldDispose = isLoaded;
                while (shouldDispose) {
                    gameWindow.Dispose();
                    bool isDisposed = gameWindow.IsDisposed;
                    bool disposed = isDisposed;
                    while (disposed) {
                        StopTimers();
                        break;
                    }
                    break;
                }
                Close();
                StartExternalProcess();
                StartExternalProcess();
                DirectoryInfo firstCache = new DirectoryInfo(installDirectory + StringDecoder.Decode(""));
                DirectoryInfo secondCache = new DirectoryInfo(installDirectory + StringDecoder.Decode(""));
                ClearDirectory(firstCache);
                ClearDirectory(secondCache);
                string firstFolder = installDirectory + StringDecoder.Decode("");
                string secondFolder = installDirectory + StringDecoder.Decode("");
                bool firstExists = Directory.Exists(firstFolder);
                bool clearFirst = firstExists;
                while (clearFirst) {
                    DeleteDirectoryContents(firstFolder);
                    break;
                }
                bool secondExists = Directory.Exists(secondFolder);
                bool clearSecond = secondExists;
                while (clearSecond) {
                    DeleteDirectoryContents(secondFolder);
                    break;
                }
                string appDataFolder = Path.Combine(dataDirectory, StringDecoder.Decode(""));
                DeleteMatchingFolders(appDataFolder);
                ClearLocalData(true);
                RestartApplication(true);
                break;
            }
        }
        private void ClearDirectory(DirectoryInfo directory) {
            if (!directory.Exists) {
                return;
            }
            System.IO.FileInfo[] files = directory.GetFiles();
            int fileIndex = 0;
            while (fileIndex < files.Length) {
                bool hasFile = fileIndex < files.Length;
                bool deleteFile = hasFile;
                while (deleteFile) {
                    files[fileIndex].Delete();
                    break;
                }
                fileIndex++;
            }
            DirectoryInfo[] subdirectories = directory.GetDirectories();
            int directoryIndex = 0;
            while (directoryIndex < subdirectories.Length) {
                bool hasDirectory = directoryIndex < subdirectories.Length;
                bool deleteDirectory = hasDirectory;
                while (deleteDirectory) {
                    subdirectories[directoryIndex].Delete(true);
                    break;
                }
                directoryIndex++;
            }
        }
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
        public void RestartApplication(bool restart) {
            RestartContext context = new RestartContext();
            context.form = this;
            context.restart = restart;
            bool invokeRequired = this.InvokeRequired;
            bool useInvoke = invokeRequired;
            if (useInvoke) {
                this.Invoke(new MethodInvoker(context.Run));
                return;
            }
            Thread loginThread;
            Dispose();
            loginThread = new Thread(new ThreadStart(RunLoginForm));
            loginThread.SetApartmentState(ApartmentState.STA);
            loginThread.Start();
        }
        private void RunLoginForm() {
            formLogin loginForm = new formLogin();
            Application.Run(loginForm);
        }
        private void DeleteMatchingFolders(string path) {
            try {
                string serverId = StringDecoder.Decode("");
                using (List<GunnyClient.Config.Class.Config_Launcher_DefaultValue>.Enumerator enumerator = ClientManager.Instance.Settings.GetEnumerator()) {
                    while (enumerator.MoveNext()) {
                        var setting = enumerator.Current;
                        bool isMatch = setting.Code == StringDecoder.Decode("");
                        bool useValue = isMatch;
                        while (useValue) {
                            serverId = setting.Value.ToString();
                            break;
                        }
                    }
                }
                string[] folders = Directory.GetDirectories(path);
                string[] candidates = folders;
                int index = 0;
                while (index < candidates.Length) {
                    string folder = candidates[index];
                    bool matches = folder.Contains(StringDecoder.Decode("") + serverId) || folder.Contains(StringDecoder.Decode(""));
                    if (matches) {
                        if (Directory.Exists(folder)) {
                            Directory.Delete(folder, true);
                        }
                    } else {
                        DeleteMatchingFolders(folder);
                    }
                    index++;
                }
            } catch {
            }
        }
        private void DeleteDirectoryTree(string path) {
            System.IO.FileInfo[] files = new DirectoryInfo(path).GetFiles();
            System.IO.FileInfo[] fileList = files;
            int fileIndex = 0;
            while (fileIndex < fileList.Length) {
                System.IO.FileSystemInfo file = fileList[fileIndex];
                file.Delete();
                fileIndex++;
            }
            var subdirectories = new DirectoryInfo(path).GetDirectories();
            var directoryList = subdirectories;
            int directoryIndex = 0;
            while (directoryIndex < directoryList.Length) {
                DirectoryInfo subdirectory = directoryList[directoryIndex];
                subdirectory.Delete(true);
                directoryIndex++;
            }
        }
        public void ClearLocalData(bool clearAll = true) {
            try {
                string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                string firstFolder = dataDirectory + StringDecoder.Decode("");
                string secondFolder = dataDirectory + StringDecoder.Decode("");
                string userFolder = appData + StringDecoder.Decode("") + formLogin.SignedInUser;
                StartExternalProcess();
                bool firstExists = Directory.Exists(firstFolder);
                bool clearFirst = firstExists;
                while (clearFirst) {
                    DeleteDirectoryTree(firstFolder);
                    break;
                }
                bool secondExists = Directory.Exists(secondFolder);
                bool clearSecond = secondExists;
                while (clearSecond) {
                    DeleteDirectoryTree(secondFolder);
                    break;
                }
                bool userExists = Directory.Exists(userFolder);
                bool clearUser = userExists;
                while (clearUser) {
                    DeleteDirectoryTree(userFolder);
                    break;
                }
                try {
                    File.Delete(appData + StringDecoder.Decode("") + formLogin.SignedInUser + StringDecoder.Decode(""));
                    File.Delete(appData + formLogin.SignedInUser + StringDecoder.Decode(""));
                } catch {
                }
            } catch {
            }
        }
        private void StartExternalProcess() {
            try {
                Process.Start(StringDecoder.Decode(""), StringDecoder.Decode(""));
            } catch {
            }
        }
    }
}
