using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using CloudEFSInterfaces;

namespace CloudEFSStaticTools
{
    public static class Common
    {
        private static readonly Random Rand = new Random();
        private static IWCF _wcfInstance;

        /// <summary>
        /// Sent with the captcha request and with the login, so the server can pair the two.
        /// </summary>
        public static readonly string ClientId = Guid.NewGuid().ToString("N");

        /// <summary>
        /// Loaded by name, since CloudEFSCommon references this assembly, and only on first use:
        /// the WCF clients throw when the config has no client endpoints.
        /// </summary>
        public static IWCF _wcf
        {
            get
            {
                if (_wcfInstance == null)
                {
                    _wcfInstance = (IWCF) Assembly.Load("CloudEFSCommon").CreateInstance("CloudEFSCommon.WCF", false);
                }
                return _wcfInstance;
            }
            set { _wcfInstance = value; }
        }

        public static string Local
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                return dir.EndsWith(Path.DirectorySeparatorChar.ToString()) ? dir : dir + Path.DirectorySeparatorChar;
            }
        }

        public static string Url
        {
            get { return GetAppSettings("url"); }
        }

        public static string CreateUrl
        {
            get { return GetAppSettings("createurl"); }
        }

        public static string GetMD5Str(string content)
        {
            using (MD5 md5 = MD5.Create())
            {
                var sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(content)))
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Letters and figures, the digits of Converter: each character is one byte in UTF-8.
        /// </summary>
        public static string GetRandStrings(int count)
        {
            var sb = new StringBuilder(count);
            lock (Rand)
            {
                for (int i = 0; i < count; i++)
                {
                    sb.Append(Converter.Digits[Rand.Next(Converter.Digits.Length)]);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Each dictionary maps the positions 0..n-1 to a random order of 0..n-1. n is pieceNums[0],
        /// and for the last dictionary pieceNums[1] when that is not 0.
        /// </summary>
        public static List<Dictionary<int, int>> GetDics(int[] pieceNums, int dicCount)
        {
            var dics = new List<Dictionary<int, int>>();
            for (int i = 0; i < dicCount; i++)
            {
                int n = i == dicCount - 1 && pieceNums[1] != 0 ? pieceNums[1] : pieceNums[0];
                var order = new int[n];
                for (int j = 0; j < n; j++)
                {
                    order[j] = j;
                }
                lock (Rand)
                {
                    for (int j = n - 1; j > 0; j--)
                    {
                        int k = Rand.Next(j + 1);
                        int temp = order[j];
                        order[j] = order[k];
                        order[k] = temp;
                    }
                }
                var dic = new Dictionary<int, int>();
                for (int j = 0; j < n; j++)
                {
                    dic.Add(j, order[j]);
                }
                dics.Add(dic);
            }
            return dics;
        }

        /// <summary>
        /// The running program's own config file, read anew each time so that a change saved by
        /// ChangeAppSettings is seen at once.
        /// </summary>
        private static Configuration OpenConfig()
        {
            var map = new ExeConfigurationFileMap {ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile};
            return ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
        }

        public static string GetAppSettings(string key)
        {
            KeyValueConfigurationElement setting = OpenConfig().AppSettings.Settings[key];
            return setting == null ? null : setting.Value;
        }

        /// <summary>
        /// A key that is missing is added.
        /// </summary>
        public static void ChangeAppSettings(Dictionary<string, string> settings)
        {
            Configuration config = OpenConfig();
            foreach (var setting in settings)
            {
                if (config.AppSettings.Settings[setting.Key] == null)
                {
                    config.AppSettings.Settings.Add(setting.Key, setting.Value);
                }
                else
                {
                    config.AppSettings.Settings[setting.Key].Value = setting.Value;
                }
            }
            config.Save(ConfigurationSaveMode.Modified);
        }

        /// <summary>
        /// How many of the named files have a new copy waiting in the Update folder.
        /// </summary>
        public static int CheckUpdate(string[] fileNames)
        {
            int count = 0;
            foreach (string fileName in fileNames)
            {
                if (File.Exists(Local + "Update" + Path.DirectorySeparatorChar + fileName))
                {
                    count++;
                }
            }
            return count;
        }
    }
}
