/*
 * Holds three plain data records, FlashConfig, ServerInfo and UserAccount, with no behavior beyond
 * storage. Every property reads or writes its own private backing field, with no validation,
 * change notification or locking. A new instance therefore starts with CLR defaults: null strings,
 * 0 integers, false booleans, null nullable values and default(DateTime). Nothing in one class
 * refers to another, so callers build and read each record directly and keep any consistency
 * between fields themselves.
 */
using System;

namespace ClientConnect.Records
{
    /// <summary>
    /// Pairs FlashUrl with Key; both are null on a new instance and stay null until a caller sets
    /// them, so readers must expect null.
    /// </summary>
    public class FlashConfig
    {
        private string flashUrl;

        private string key;

        /// <summary>
        /// The getter returns exactly what the setter last stored, with no trimming or URL check.
        /// </summary>
        public string FlashUrl
        {
            get
            {
                return flashUrl;
            }

            set
            {
                flashUrl = value;
            }
        }

        /// <summary>
        /// Key is kept as given; nothing here checks its length or format.
        /// </summary>
        public string Key
        {
            get
            {
                return key;
            }

            set
            {
                key = value;
            }
        }
    }

    /// <summary>
    /// Describes one server entry; it has two integer identifiers, ID and ServerId, which are
    /// separate fields that this class never keeps in step.
    /// </summary>
    public class ServerInfo
    {
        /// <summary>
        /// id backs ID and serverId backs ServerId; setting one leaves the other unchanged, and
        /// both start at 0.
        /// </summary>
        private int id;
        private string name;
        private int serverId;
        /// <summary>
        /// The four SQL-related strings start null and are stored exactly as assigned, with no
        /// parsing or combination into one value.
        /// </summary>
        private string sqlName;
        private string sqlUserName;
        private string sqlPassword;
        private string databaseName;
        /// <summary>
        /// offline and isNew default to false, so a freshly created ServerInfo reports Offline
        /// false and New false until a caller sets them.
        /// </summary>
        private bool offline;
        private bool isNew;
        private string serviceLink;
        /// <summary>
        /// zoneId starts at 0 and accepts any int; nothing here checks it against a list of zones.
        /// </summary>
        private int zoneId;
        private string requestLink;
        private string linkFlash;
        private string loginKey;
        /// <summary>
        /// configXml and configXmlLocal are independent strings; setting one never fills or
        /// overrides the other.
        /// </summary>
        private string configXml;
        private string configXmlLocal;
        private string eventLink;
        private string maintenanceNotice;
        /// <summary>
        /// isVer30 defaults to false and is set only through Isver30.
        /// </summary>
        private bool isVer30;

        public int ID
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        public int ServerId
        {
            get
            {
                return serverId;
            }

            set
            {
                serverId = value;
            }
        }

        public string SQLName
        {
            get
            {
                return sqlName;
            }

            set
            {
                sqlName = value;
            }
        }

        public string SQLUserName
        {
            get
            {
                return sqlUserName;
            }

            set
            {
                sqlUserName = value;
            }
        }

        public string SQLPassword
        {
            get
            {
                return sqlPassword;
            }

            set
            {
                sqlPassword = value;
            }
        }

        public string DatabaseName
        {
            get
            {
                return databaseName;
            }

            set
            {
                databaseName = value;
            }
        }

        public bool Offline
        {
            get
            {
                return offline;
            }

            set
            {
                offline = value;
            }
        }

        /// <summary>
        /// The property is named New while its field is isNew, because new is a C# keyword and
        /// cannot name a field without an @ prefix.
        /// </summary>
        public bool New
        {
            get
            {
                return isNew;
            }

            set
            {
                isNew = value;
            }
        }

        public string ServiceLink
        {
            get
            {
                return serviceLink;
            }

            set
            {
                serviceLink = value;
            }
        }

        public int ZoneID
        {
            get
            {
                return zoneId;
            }

            set
            {
                zoneId = value;
            }
        }

        public string RequestLink
        {
            get
            {
                return requestLink;
            }

            set
            {
                requestLink = value;
            }
        }

        public string LinkFlash
        {
            get
            {
                return linkFlash;
            }

            set
            {
                linkFlash = value;
            }
        }

        public string LoginKey
        {
            get
            {
                return loginKey;
            }

            set
            {
                loginKey = value;
            }
        }

        /// <summary>
        /// Configxml and Configxmllocal are the public spellings of configXml and configXmlLocal;
        /// callers must use these exact names.
        /// </summary>
        public string Configxml
        {
            get
            {
                return configXml;
            }

            set
            {
                configXml = value;
            }
        }

        public string Configxmllocal
        {
            get
            {
                return configXmlLocal;
            }

            set
            {
                configXmlLocal = value;
            }
        }

        public string EventLink
        {
            get
            {
                return eventLink;
            }

            set
            {
                eventLink = value;
            }
        }

        /// <summary>
        /// MaintenanceNotice is null unless set, so code that shows it has to handle null as well
        /// as an empty string.
        /// </summary>
        public string MaintenanceNotice
        {
            get
            {
                return maintenanceNotice;
            }

            set
            {
                maintenanceNotice = value;
            }
        }

        public bool Isver30
        {
            get
            {
                return isVer30;
            }

            set
            {
                isVer30 = value;
            }
        }
    }

    /// <summary>
    /// Holds one account's profile, balances, verification and session values as independent
    /// fields; no member derives from or checks another.
    /// </summary>
    public class UserAccount
    {
        private int userId;
        private string userName;
        /// <summary>
        /// password is stored and returned as the exact string set; this class does no
        /// transformation on it.
        /// </summary>
        private string password;
        private string email;
        private string phone;
        /// <summary>
        /// cash and cashFree are separate int counters; the class never adds them together and
        /// accepts any int, negatives included.
        /// </summary>
        private int cash;
        private int cashFree;
        private int vipExp;
        private int vipLv;
        private string codeFriend;
        private string friend;
        private bool isExist;
        /// <summary>
        /// The three money fields are each set on their own and the class never computes one from
        /// the others, so any relation a caller relies on must be kept by that caller.
        /// </summary>
        private int totalMoney;
        private int moneyAvailable;
        private int moneyFrozen;
        private int vipReduction;
        private string sellCode;
        private bool isSell;
        /// <summary>
        /// tfa, isTfa and keyTfa are stored separately: isTfa can be true while tfa or keyTfa is
        /// still null.
        /// </summary>
        private string tfa;
        private bool isTfa;
        private string keyTfa;
        private int rateBuyGnb;
        /// <summary>
        /// lastRequest starts as default(DateTime), which is DateTime.MinValue, until assigned; it
        /// is the only member here that needs the System import.
        /// </summary>
        private DateTime lastRequest;
        /// <summary>
        /// nhanvongquay and cache are plain flags that start false.
        /// </summary>
        private bool nhanvongquay;
        private bool cache;
        /// <summary>
        /// serverId is int?, so it starts null rather than 0; new UserAccount().ServerID is null,
        /// while ServerId on a new ServerInfo is 0.
        /// </summary>
        private int? serverId;
        private string playCode;
        private string tokenActiveEmail;
        /// <summary>
        /// emailActive is bool? with three states, null, true and false, and starts null.
        /// </summary>
        private bool? emailActive;

        public int UserID
        {
            get
            {
                return userId;
            }

            set
            {
                userId = value;
            }
        }

        public string UserName
        {
            get
            {
                return userName;
            }

            set
            {
                userName = value;
            }
        }

        public string Password
        {
            get
            {
                return password;
            }

            set
            {
                password = value;
            }
        }

        public string Email
        {
            get
            {
                return email;
            }

            set
            {
                email = value;
            }
        }

        public string Phone
        {
            get
            {
                return phone;
            }

            set
            {
                phone = value;
            }
        }

        public int Cash
        {
            get
            {
                return cash;
            }

            set
            {
                cash = value;
            }
        }

        public int CashFree
        {
            get
            {
                return cashFree;
            }

            set
            {
                cashFree = value;
            }
        }

        public int VipExp
        {
            get
            {
                return vipExp;
            }

            set
            {
                vipExp = value;
            }
        }

        public int VipLv
        {
            get
            {
                return vipLv;
            }

            set
            {
                vipLv = value;
            }
        }

        public string CodeFriend
        {
            get
            {
                return codeFriend;
            }

            set
            {
                codeFriend = value;
            }
        }

        public string Friend
        {
            get
            {
                return friend;
            }

            set
            {
                friend = value;
            }
        }

        public bool IsExist
        {
            get
            {
                return isExist;
            }

            set
            {
                isExist = value;
            }
        }

        public int TotalMoney
        {
            get
            {
                return totalMoney;
            }

            set
            {
                totalMoney = value;
            }
        }

        public int MoneyAvailable
        {
            get
            {
                return moneyAvailable;
            }

            set
            {
                moneyAvailable = value;
            }
        }

        public int MoneyFrozen
        {
            get
            {
                return moneyFrozen;
            }

            set
            {
                moneyFrozen = value;
            }
        }

        public int VipReduction
        {
            get
            {
                return vipReduction;
            }

            set
            {
                vipReduction = value;
            }
        }

        public string SellCode
        {
            get
            {
                return sellCode;
            }

            set
            {
                sellCode = value;
            }
        }

        public bool IsSell
        {
            get
            {
                return isSell;
            }

            set
            {
                isSell = value;
            }
        }

        public string TFA
        {
            get
            {
                return tfa;
            }

            set
            {
                tfa = value;
            }
        }

        public bool IsTFA
        {
            get
            {
                return isTfa;
            }

            set
            {
                isTfa = value;
            }
        }

        public string KeyTFA
        {
            get
            {
                return keyTfa;
            }

            set
            {
                keyTfa = value;
            }
        }

        public int RateBuyGnb
        {
            get
            {
                return rateBuyGnb;
            }

            set
            {
                rateBuyGnb = value;
            }
        }

        /// <summary>
        /// The setter stores whatever value the caller supplies; it does not stamp the current time
        /// itself.
        /// </summary>
        public DateTime LastRequest
        {
            get
            {
                return lastRequest;
            }

            set
            {
                lastRequest = value;
            }
        }

        /// <summary>
        /// Nhanvongquay only stores a bool; no logic here reads or changes it.
        /// </summary>
        public bool Nhanvongquay
        {
            get
            {
                return nhanvongquay;
            }

            set
            {
                nhanvongquay = value;
            }
        }

        /// <summary>
        /// Cache only stores a bool flag; this class performs no caching of its own.
        /// </summary>
        public bool Cache
        {
            get
            {
                return cache;
            }

            set
            {
                cache = value;
            }
        }

        /// <summary>
        /// Reading ServerID.Value while it is null throws InvalidOperationException; HasValue or
        /// GetValueOrDefault(), which yields 0, avoids that.
        /// </summary>
        public int? ServerID
        {
            get
            {
                return serverId;
            }

            set
            {
                serverId = value;
            }
        }

        /// <summary>
        /// PlayCode and TokenActiveEmail are plain strings, null until set, with no format check.
        /// </summary>
        public string PlayCode
        {
            get
            {
                return playCode;
            }

            set
            {
                playCode = value;
            }
        }

        public string TokenActiveEmail
        {
            get
            {
                return tokenActiveEmail;
            }

            set
            {
                tokenActiveEmail = value;
            }
        }

        /// <summary>
        /// isActiveEmail is the public name of emailActive; callers test it with == true or
        /// GetValueOrDefault(), since null counts as neither true nor false.
        /// </summary>
        public bool? isActiveEmail
        {
            get
            {
                return emailActive;
            }

            set
            {
                emailActive = value;
            }
        }
    }
}
