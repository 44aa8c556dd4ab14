/* Stand-in for the game's web server (not rebuilt here): settings, title, servers, login,
   account, characters, VIP, play keys, keep-alive and two-step sign-in, from data.json. */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using App.Cryptography;
using App.Users;
using ClientConnect.Records;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QRCoder;

namespace GameServer
{
    public class Server
    {
        private class Data
        {
            public string Rc4Key { get; set; }
            public string Title { get; set; }
            public JArray Settings { get; set; }
            public int[] VipExpToReach { get; set; }
            public List<ServerInfo> Servers { get; set; }
            public List<UserAccount> Accounts { get; set; }
            public List<UserProfile> Characters { get; set; }
        }

        private readonly string dataFile;
        private Data data;
        private readonly object sync = new object();
        private readonly Dictionary<string, DateTime> keepAlives = new Dictionary<string, DateTime>(StringComparer.OrdinalIgnoreCase);
        private HttpListener listener;
        private Thread thread;

        public Server(string dataFile)
        {
            this.dataFile = dataFile;
            Reset();
        }

        public string BaseUrl { get; private set; }

        public void Start(int port)
        {
            BaseUrl = "http://127.0.0.1:" + port + "/";
            listener = new HttpListener();
            listener.Prefixes.Add(BaseUrl);
            listener.Start();
            thread = new Thread(Loop) { IsBackground = true };
            thread.Start();
        }

        /// <summary>
        /// Reloads the data file and forgets the keep-alives, as a new start would, on the same
        /// listener: under Mono, closing a listener while a request is in flight kills the process.
        /// </summary>
        public void Reset()
        {
            lock (sync)
            {
                data = JsonConvert.DeserializeObject<Data>(File.ReadAllText(dataFile, Encoding.UTF8));
                keepAlives.Clear();
            }
        }

        public void SetBalance(string user, int money)
        {
            lock (sync)
            {
                UserAccount acc = Find(user) ?? throw new ArgumentException("Unknown account: " + user);
                acc.TotalMoney = money;
                acc.MoneyAvailable = money;
            }
        }

        public DateTime LastKeepAlive(string user)
        {
            lock (sync)
            {
                return keepAlives.TryGetValue(user ?? "", out DateTime t) ? t : DateTime.MinValue;
            }
        }

        public static string Totp(string base32Key, DateTime utcTime)
        {
            long step = (long)(utcTime - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds / 30;
            byte[] msg = BitConverter.GetBytes(step);
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(msg);
            }
            byte[] hash;
            using (var hmac = new HMACSHA1(Base32Decode(base32Key)))
            {
                hash = hmac.ComputeHash(msg);
            }
            int o = hash[hash.Length - 1] & 0x0F;
            int bin = ((hash[o] & 0x7F) << 24) | (hash[o + 1] << 16) | (hash[o + 2] << 8) | hash[o + 3];
            return (bin % 1000000).ToString("D6");
        }

        private static byte[] Base32Decode(string s)
        {
            const string alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ234567";
            var bytes = new List<byte>();
            int buffer = 0;
            int bits = 0;
            foreach (char c in (s ?? "").ToUpperInvariant())
            {
                int v = alphabet.IndexOf(c);
                if (v < 0)
                {
                    continue;
                }
                buffer = (buffer << 5) | v;
                bits += 5;
                if (bits >= 8)
                {
                    bits -= 8;
                    bytes.Add((byte)(buffer >> bits));
                }
            }
            return bytes.ToArray();
        }

        private void Loop()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Handle(ctx);
                }
                catch (Exception ex)
                {
                    try
                    {
                        Send(ctx, 500, ex.Message);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        private UserAccount Find(string user)
        {
            return data.Accounts.FirstOrDefault(a => string.Equals(a.UserName, user, StringComparison.OrdinalIgnoreCase));
        }

        private string AccountJson(UserAccount acc)
        {
            var copy = JsonConvert.DeserializeObject<UserAccount>(JsonConvert.SerializeObject(acc));
            copy.Password = "";
            SetTfaFields(copy, acc);
            return JsonConvert.SerializeObject(copy);
        }

        private static void SetTfaFields(UserAccount target, UserAccount acc)
        {
            if (acc.IsTFA)
            {
                target.TFA = "";
                target.KeyTFA = "";
                return;
            }
            string text = "otpauth://totp/Launcher:" + acc.UserName + "?secret=" + acc.KeyTFA + "&issuer=Launcher";
            using (var gen = new QRCodeGenerator())
            using (QRCodeData qr = gen.CreateQrCode(text, QRCodeGenerator.ECCLevel.Q))
            {
                target.TFA = Convert.ToBase64String(new PngByteQRCode(qr).GetGraphic(5));
            }
            target.KeyTFA = acc.KeyTFA;
        }

        private void Handle(HttpListenerContext ctx)
        {
            HttpListenerRequest req = ctx.Request;
            string path = req.Url.AbsolutePath.TrimEnd('/').ToLowerInvariant();
            var q = HttpUtility.ParseQueryString(req.Url.Query);
            var form = HttpUtility.ParseQueryString(req.HttpMethod == "POST" ? new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd() : "");
            string route = req.HttpMethod + " " + path;
            lock (sync)
            {
                UserAccount acc = Find(q["user"]);
                if (acc == null && (route == "GET /account" || route == "POST /keepalive" || route == "POST /test/balance"))
                {
                    Send(ctx, 404, "Unknown account.");
                }
                else if (route == "GET /settings")
                {
                    SendJson(ctx, data.Settings.ToString(Formatting.None));
                }
                else if (route == "GET /title")
                {
                    Send(ctx, 200, data.Title);
                }
                else if (route == "GET /servers")
                {
                    SendJson(ctx, JsonConvert.SerializeObject(data.Servers).Replace("{base}", BaseUrl));
                }
                else if (route == "POST /login")
                {
                    Login(ctx, form["user"], form["pass"]);
                }
                else if (route == "GET /account")
                {
                    SendJson(ctx, AccountJson(acc));
                }
                else if (route == "GET /characters")
                {
                    int.TryParse(q["server"], out int sid);
                    SendJson(ctx, JsonConvert.SerializeObject(data.Characters.Where(c => c.ServerId == sid && acc != null && c.UserName == acc.UserName)));
                }
                else if (route == "GET /vip")
                {
                    if (acc == null || (acc.VipLv == 0 && acc.VipExp == 0))
                    {
                        Send(ctx, 404, "No VIP record.");
                        return;
                    }
                    int exp = data.VipExpToReach[Math.Min(acc.VipLv, data.VipExpToReach.Length - 1)];
                    SendJson(ctx, JsonConvert.SerializeObject(new { VIPLevel = acc.VipLv, VIPExp = acc.VipExp, Exp = exp }));
                }
                else if (route == "GET /playkey")
                {
                    PlayKey(ctx, q["server"], acc);
                }
                else if (route == "POST /keepalive")
                {
                    keepAlives[acc.UserName] = DateTime.UtcNow;
                    Send(ctx, 200, "OK");
                }
                else if (route == "POST /2fa")
                {
                    TwoFactor(ctx, Find(form["user"]), (form["code"] ?? "").Trim());
                }
                else if (route == "POST /test/balance")
                {
                    if (!int.TryParse(q["money"], out int money))
                    {
                        Send(ctx, 400, "Bad money.");
                        return;
                    }
                    SetBalance(acc.UserName, money);
                    Send(ctx, 200, "OK");
                }
                else
                {
                    Send(ctx, 404, "Not found.");
                }
            }
        }

        private void Login(HttpListenerContext ctx, string user, string pass)
        {
            if (string.IsNullOrEmpty(user) || string.IsNullOrEmpty(pass))
            {
                Send(ctx, 400, "Missing user or pass.");
                return;
            }
            UserAccount acc = Find(user);
            string plain = null;
            try
            {
                byte[] enc = Convert.FromBase64String(pass.Replace(' ', '+'));
                plain = Encoding.UTF8.GetString(Rc4Cipher.Transform(Encoding.UTF8.GetBytes(data.Rc4Key), enc));
            }
            catch (FormatException)
            {
            }
            if (plain == null || plain != acc?.Password)
            {
                Send(ctx, 403, "Wrong user name or password.");
                return;
            }
            SendJson(ctx, AccountJson(acc));
        }

        private void PlayKey(HttpListenerContext ctx, string server, UserAccount acc)
        {
            int.TryParse(server, out int sid);
            ServerInfo s = data.Servers.FirstOrDefault(x => x.ServerId == sid);
            if (s == null)
            {
                Send(ctx, 404, "Unknown server.");
            }
            else if (s.Offline)
            {
                Send(ctx, 409, s.MaintenanceNotice ?? "");
            }
            else if (acc == null)
            {
                Send(ctx, 403, "Unknown account.");
            }
            else
            {
                var fc = new FlashConfig { FlashUrl = (s.LinkFlash ?? "").Replace("{base}", BaseUrl), Key = Guid.NewGuid().ToString("N") };
                SendJson(ctx, JsonConvert.SerializeObject(fc));
            }
        }

        private void TwoFactor(HttpListenerContext ctx, UserAccount acc, string code)
        {
            if (acc == null)
            {
                Send(ctx, 404, "Unknown account.");
                return;
            }
            bool ok = false;
            string msg;
            if (code == "")
            {
                msg = "Enter the code.";
            }
            else
            {
                DateTime now = DateTime.UtcNow;
                ok = new[] { -30, 0, 30 }.Any(d => Totp(acc.KeyTFA, now.AddSeconds(d)) == code);
                if (ok)
                {
                    acc.IsTFA = !acc.IsTFA;
                    msg = acc.IsTFA ? "Two-step sign-in is on." : "Two-step sign-in is off.";
                }
                else
                {
                    msg = "Wrong code.";
                }
            }
            var shown = new UserAccount();
            SetTfaFields(shown, acc);
            SendJson(ctx, JsonConvert.SerializeObject(new { ok, msg, acc.IsTFA, shown.TFA, shown.KeyTFA }));
        }

        private static void SendJson(HttpListenerContext ctx, string json)
        {
            Send(ctx, 200, json, "application/json; charset=utf-8");
        }

        private static void Send(HttpListenerContext ctx, int status, string text, string type = "text/plain; charset=utf-8")
        {
            byte[] body = Encoding.UTF8.GetBytes(text ?? "");
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = type;
            ctx.Response.ContentLength64 = body.Length;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
            ctx.Response.OutputStream.Close();
        }
    }
}
