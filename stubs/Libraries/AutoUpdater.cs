/* Stand-in for AutoUpdater.NET: only the members the launcher uses; not the real library.
   Feed format (this stub's own): <item><version>1.2.3.4</version><url>LOCATION_OF_FILE</url></item> */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Xml.Linq;

namespace AutoUpdaterDotNET
{
    public class UpdateInfoEventArgs : EventArgs
    {
        public string CurrentVersion { get; set; }
        public bool IsUpdateAvailable { get; set; }
        public string DownloadURL { get; set; }
    }

    public static class AutoUpdater
    {
        public delegate void CheckForUpdateEventHandler(UpdateInfoEventArgs args);

        public static event CheckForUpdateEventHandler CheckForUpdateEvent;

        public static string DownloadPath;

        /// <summary>
        /// Runs synchronously: downloads and parses the feed and raises CheckForUpdateEvent before
        /// returning, while the real AutoUpdater.NET checks in the background.
        /// </summary>
        public static void Start(string url)
        {
            Assembly calling = Assembly.GetCallingAssembly();
            string xml;
            using (var client = new WebClient())
            {
                xml = client.DownloadString(ToUri(url));
            }

            XElement item = XDocument.Parse(xml).Root;
            string feedVersion = ((string)item.Element("version") ?? "").Trim();
            Version installed = (Assembly.GetEntryAssembly() ?? calling).GetName().Version;

            var args = new UpdateInfoEventArgs
            {
                CurrentVersion = feedVersion,
                DownloadURL = ((string)item.Element("url") ?? "").Trim(),
                IsUpdateAvailable = new Version(feedVersion) > installed
            };
            CheckForUpdateEvent?.Invoke(args);
        }

        /// <summary>
        /// Copies the file silently into DownloadPath, where the real library opens a download
        /// window.
        /// </summary>
        public static bool DownloadUpdate(UpdateInfoEventArgs args)
        {
            try
            {
                Uri source = ToUri(args.DownloadURL);
                Directory.CreateDirectory(DownloadPath);
                string target = Path.Combine(DownloadPath, Path.GetFileName(source.LocalPath));
                using (var client = new WebClient())
                {
                    client.DownloadFile(source, target);
                }
                return File.Exists(target);
            }
            catch (WebException)
            {
                return false;
            }
            catch (IOException)
            {
                return false;
            }
        }

        private static Uri ToUri(string location)
        {
            Uri uri;
            if (Uri.TryCreate(location, UriKind.Absolute, out uri))
            {
                return uri;
            }
            return new Uri(Path.GetFullPath(location));
        }
    }
}
