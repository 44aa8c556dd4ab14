/*
 * The launcher's one link to the game's web server, whose address and RC4 key are settings in
 * App.config. It keeps what the server answered: the launcher settings, the title, the server list,
 * the signed-in account, its characters on the current server, its VIP record and the play key;
 * and it shows short messages as tooltips over a control, one at a time.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using App.Cryptography;
using ClientConnect.Records;
using GunnyClient;
using GunnyClient.Config.Class;
using Newtonsoft.Json;

namespace ClientConnect
{
    /// <summary>
    /// Holds everything the launcher has learned from the server; instance and static members alike
    /// read and write the fields of Instance, so both kinds see one shared state.
    /// </summary>
    public class ClientManager
    {
        /// <summary>
        /// The static methods that need the account reach it through this instance, so
        /// RequestPlayKey, CheckTwoFactorCode and LoadSettings work on the same user that Login
        /// filled.
        /// </summary>
        public static readonly ClientManager Instance = new ClientManager();

        /// <summary>
        /// Paths such as "title" or "login" are appended to it as they stand, so the setting has to
        /// carry its own trailing separator.
        /// </summary>
        private static readonly string serverUrl = ConfigurationManager.AppSettings["ServerUrl"];

        /// <summary>
        /// This is read once, when the type is first used; if the Rc4Key setting is missing,
        /// GetBytes receives null and the type's first use throws.
        /// </summary>
        private static readonly byte[] passwordKey = Encoding.UTF8.GetBytes(ConfigurationManager.AppSettings["Rc4Key"]);

        /// <summary>
        /// Only one tooltip exists at a time: ShowToolTip disposes the previous one before making a
        /// new one.
        /// </summary>
        private static ToolTip tip;

        /// <summary>
        /// HideTip needs the control the tip was shown over to hide it, so it is kept here next to
        /// the tip.
        /// </summary>
        private static Control tipControl;

        /// <summary>
        /// This stays null until Login succeeds; every method that builds a URL from
        /// CurrentUser.UserName throws before any request is sent if it is called earlier.
        /// </summary>
        public UserAccount CurrentUser;

        public List<Config_ListServer> Servers = new List<Config_ListServer>();

        public List<ListNickName> Characters = new List<ListNickName>();

        public List<Config_ListServer> SelectedServers = new List<Config_ListServer>();

        /// <summary>
        /// This stays null until a settings request succeeds, and a later failed reload keeps the
        /// previous list.
        /// </summary>
        public List<Config_Launcher_DefaultValue> Settings;

        public string PlayKey;

        public int CurrentServerId;

        public string Title;

        /// <summary>
        /// Login sets this to the balance at sign-in, and UpdateMoneyDisplay moves it along with
        /// each change it sees.
        /// </summary>
        public int money_old;

        /// <summary>
        /// LoadVip stores the same object here and in player_vip_target, so target Exp and VIPExp
        /// come from one record.
        /// </summary>
        public PlayerVip player_vip;

        public PlayerVip player_vip_target;

        public int VipLevel => this.CurrentUser == null ? 0 : this.CurrentUser.VipLv;

        /// <summary>
        /// The three requests are independent: a failed title request keeps the old Title, and a
        /// failed server request leaves Servers empty rather than null.
        /// </summary>
        public void Connect()
        {
            LoadSettings();
            string title;
            if (Send(serverUrl + "title", null, out title))
            {
                this.Title = title;
            }
            this.Servers = LoadServers();
        }

        /// <summary>
        /// A failed request or a body of "null" both give an empty list, so callers can iterate
        /// without a null check.
        /// </summary>
        public static List<Config_ListServer> LoadServers()
        {
            return Get<List<Config_ListServer>>("servers") ?? new List<Config_ListServer>();
        }

        public static void LoadSettings()
        {
            List<Config_Launcher_DefaultValue> settings = Get<List<Config_Launcher_DefaultValue>>("settings");
            if (settings != null)
            {
                Instance.Settings = settings;
            }
        }

        /// <summary>
        /// requestLink must already hold a query string, because "&amp;user=" is appended to it. On
        /// a failure, result receives the server's error body or the exception message; on success
        /// it receives the Key of the returned FlashConfig. A malformed body throws out of
        /// JsonConvert, since only Send catches.
        /// </summary>
        public static bool RequestPlayKey(int serverId, string requestLink, ref string result)
        {
            string text;
            if (!Send(requestLink + "&user=" + Uri.EscapeDataString(Instance.CurrentUser.UserName), null, out text))
            {
                result = text;
                return false;
            }
            result = JsonConvert.DeserializeObject<FlashConfig>(text).Key;
            return true;
        }

        /// <summary>
        /// The method can return false in two ways: the transport failed, and message holds the
        /// error text, or the server answered with ok false, and message holds its msg. Either way,
        /// a successful reply first copies the three TFA fields onto the current user.
        /// </summary>
        public static bool CheckTwoFactorCode(string code, string unused, ref string message)
        {
            string text;
            if (!Send(serverUrl + "2fa", new NameValueCollection { { "user", Instance.CurrentUser.UserName }, { "code", code } }, out text))
            {
                message = text;
                return false;
            }
            TwoFactorAnswer answer = JsonConvert.DeserializeObject<TwoFactorAnswer>(text);
            Instance.CurrentUser.IsTFA = answer.IsTFA;
            Instance.CurrentUser.TFA = answer.TFA;
            Instance.CurrentUser.KeyTFA = answer.KeyTFA;
            message = answer.msg;
            return answer.ok;
        }

        /// <summary>
        /// Before sending, the password is encrypted with RC4 under the configured key and Base64
        /// encoded. A successful reply replaces CurrentUser outright and resets the money_old
        /// baseline to the new balance.
        /// </summary>
        public bool Login(string userName, string password, ref string message)
        {
            string pass = Convert.ToBase64String(Rc4Cipher.Transform(passwordKey, Encoding.UTF8.GetBytes(password)));
            string text;
            if (!Send(serverUrl + "login", new NameValueCollection { { "user", userName }, { "pass", pass } }, out text))
            {
                message = text;
                return false;
            }
            this.CurrentUser = JsonConvert.DeserializeObject<UserAccount>(text);
            this.money_old = this.CurrentUser.TotalMoney;
            return true;
        }

        /// <summary>
        /// A failed refresh keeps the previous account, so the balance shown simply stays stale.
        /// </summary>
        public void LoadAccount()
        {
            UserAccount account = Get<UserAccount>("account?user=" + Uri.EscapeDataString(this.CurrentUser.UserName));
            if (account != null)
            {
                this.CurrentUser = account;
            }
        }

        public void LoadCharacters(int serverId)
        {
            this.Characters = Get<List<ListNickName>>("characters?server=" + serverId + "&user=" + Uri.EscapeDataString(this.CurrentUser.UserName)) ?? new List<ListNickName>();
        }

        public void LoadVip()
        {
            // When the request fails, Get returns null, and both VIP fields become null together;
            // UpdateVipIcon treats that as having no record.
            this.player_vip = this.player_vip_target = Get<PlayerVip>("vip?user=" + Uri.EscapeDataString(this.CurrentUser.UserName));
        }

        public bool KeepAlive()
        {
            string text;
            // The form is empty but not null, so Send makes a POST rather than a GET; the result
            // reflects only whether the request went through, not what the server said.
            return Send(serverUrl + "keepalive?user=" + Uri.EscapeDataString(this.CurrentUser.UserName), new NameValueCollection(), out text);
        }

        /// <summary>
        /// CurrentUser and the VIP record stay as they are; only the per-server state is reset.
        /// </summary>
        public void EndSession()
        {
            this.Characters = new List<ListNickName>();
            this.CurrentServerId = 0;
        }

        public void ShowTip(string text, int duration, bool balloon)
        {
            // When no window of the application is active, Form.ActiveForm is null, so any open
            // tip is hidden and nothing new is shown.
            ShowToolTip(Form.ActiveForm, text, duration, balloon);
        }

        public void ShowTip(Control control, string text, int duration, bool balloon)
        {
            ShowToolTip(control, text, duration, balloon);
        }

        public void UpdateLabelText(Control control, string text, int duration, bool balloon)
        {
            control.Text = text;
            ShowToolTip(control, text, duration, balloon);
        }

        public static void HideTip()
        {
            if (tip != null)
            {
                tip.Hide(tipControl);
                tip.Dispose();
                tip = null;
            }
        }

        /// <summary>
        /// The tip is anchored at the control's centre and stays for duration milliseconds; for
        /// example, a 200×30 control puts it at (100, 15).
        /// </summary>
        private static void ShowToolTip(Control control, string text, int duration, bool balloon)
        {
            HideTip();
            if (control == null)
            {
                return;
            }
            tip = new ToolTip();
            tip.IsBalloon = balloon;
            tipControl = control;
            tip.Show(text, control, control.Width / 2, control.Height / 2, duration);
        }

        /// <summary>
        /// The class constraint lets null stand for failure; a server body of "null" is
        /// indistinguishable from a failed request.
        /// </summary>
        private static T Get<T>(string path) where T : class
        {
            string text;
            return Send(serverUrl + path, null, out text) ? JsonConvert.DeserializeObject<T>(text) : null;
        }

        /// <summary>
        /// A null form makes a GET and a non-null one a POST of form fields; both decode the body
        /// as UTF-8. On failure, text still holds something showable: the server's error body when
        /// an HTTP response came back, otherwise the exception message.
        /// </summary>
        private static bool Send(string url, NameValueCollection form, out string text)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    text = form == null ? client.DownloadString(url) : Encoding.UTF8.GetString(client.UploadValues(url, form));
                    return true;
                }
            }
            catch (WebException ex) when (ex.Response != null)
            {
                // An error status such as 401 or 500 still carries a body, and that body becomes
                // the text the caller shows.
                using (StreamReader reader = new StreamReader(ex.Response.GetResponseStream(), Encoding.UTF8))
                {
                    text = reader.ReadToEnd();
                }
                return false;
            }
            catch (Exception ex)
            {
                // Failures with no response, such as a timeout or a name lookup error, fall
                // through to here because of the filter above.
                text = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Json.NET fills this shape from the 2fa reply by property name.
        /// </summary>
        private class TwoFactorAnswer
        {
            public bool ok { get; set; }
            public string msg { get; set; }
            public bool IsTFA { get; set; }
            public string TFA { get; set; }
            public string KeyTFA { get; set; }
        }
    }

    /// <summary>
    /// The account's VIP record: its level and experience, and the experience that reaches the next
    /// level.
    /// </summary>
    public class PlayerVip
    {
        public int VIPLevel { get; set; }

        public int VIPExp { get; set; }

        public int Exp { get; set; }
    }
}
