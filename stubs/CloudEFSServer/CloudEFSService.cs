// Stand-in for the CloudEFS service's server, which cannot be had here. It implements the two
// contracts of CloudEFSCommonServices and keeps everything in memory: the users read from
// users.txt, the captcha code of each client id, each user's current token and the encrypted
// dictionaries stored under (user, stored name). The Task-returning members answer with the
// results of the plain ones.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.ServiceModel;
using System.Threading.Tasks;
using CloudEFSCommon;
using CloudEFSCommonServices.ServiceReference1;
using CloudEFSCommonServices.ServiceReference2;
using CloudEFSInterfaces;

namespace CloudEFSServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class CloudEFSService : IUserLogin, IUserUpOrDownload
    {
        private class User
        {
            public string Password;
            public string LocalPwd;
            public string Token;
            public readonly Dictionary<string, FileUploadMessage> Files = new Dictionary<string, FileUploadMessage>();
        }

        private readonly IEncrypt _encrypt = new Encrypt();
        private readonly Random _rand = new Random();
        private readonly Dictionary<string, User> _users = new Dictionary<string, User>();

        /// <summary>
        /// The captcha code last drawn for each client id.
        /// </summary>
        internal readonly Dictionary<string, string> ValidateCodes = new Dictionary<string, string>();

        /// <summary>
        /// Each line: name, password, local security code, separated by commas.
        /// </summary>
        public CloudEFSService(IEnumerable<string> userLines)
        {
            foreach (string line in userLines)
            {
                string[] fields = line.Split(',');
                if (fields.Length == 3)
                {
                    _users[fields[0].Trim()] = new User {Password = fields[1].Trim(), LocalPwd = fields[2].Trim()};
                }
            }
        }

        public Stream GetValidateStream(string validateInput)
        {
            string code = _rand.Next(10000).ToString("D4");
            ValidateCodes[validateInput] = code;
            using (var bmp = new Bitmap(100, 34))
            using (Graphics g = Graphics.FromImage(bmp))
            using (var font = new Font(FontFamily.GenericMonospace, 18, FontStyle.Bold))
            {
                g.Clear(Color.White);
                g.DrawString(code, font, Brushes.DarkBlue, 10, 3);
                var ms = new MemoryStream();
                bmp.Save(ms, ImageFormat.Png);
                ms.Position = 0;
                return ms;
            }
        }

        public Task<Stream> GetValidateStreamAsync(string validateInput)
        {
            return Task.FromResult(GetValidateStream(validateInput));
        }

        /// <summary>
        /// -1 a wrong captcha, -2 an unknown user, -3 a wrong password; 1 with a new token,
        /// encrypted under the user's local security code.
        /// </summary>
        public UserLoginOutput Login(UserLoginInput userInput)
        {
            string code;
            if (!ValidateCodes.TryGetValue(userInput.ClientId, out code) || code != userInput.ValidateCode)
            {
                return new UserLoginOutput {Status = -1};
            }
            User user;
            if (!_users.TryGetValue(userInput.UserName, out user))
            {
                return new UserLoginOutput {Status = -2};
            }
            if (_encrypt.BytesDecrypt2Str(userInput.Password, user.LocalPwd) != user.Password)
            {
                return new UserLoginOutput {Status = -3};
            }
            user.Token = Guid.NewGuid().ToString("N");
            return new UserLoginOutput {Status = 1, Token = _encrypt.StrEncrypt2Bytes(user.Token, user.LocalPwd)};
        }

        public Task<UserLoginOutput> LoginAsync(UserLoginInput userInput)
        {
            return Task.FromResult(Login(userInput));
        }

        public string Hello()
        {
            return "你好，这是 CloudEFS 服务端的替身。";
        }

        public Task<string> HelloAsync()
        {
            return Task.FromResult(Hello());
        }

        /// <summary>
        /// -1 an unknown user, -2 a name stored already, 1 free to use.
        /// </summary>
        public int CheckEncryptFile(string userName, string fileName)
        {
            User user;
            if (!_users.TryGetValue(userName, out user))
            {
                return -1;
            }
            return user.Files.ContainsKey(fileName) ? -2 : 1;
        }

        public Task<int> CheckEncryptFileAsync(string userName, string fileName)
        {
            return Task.FromResult(CheckEncryptFile(userName, fileName));
        }

        /// <summary>
        /// -1 an unknown user or a name stored already, -2 a token that is not the user's current
        /// one; 1 when the dictionaries are stored.
        /// </summary>
        public Msg SendDics(FileUploadMessage request)
        {
            User user;
            if (!_users.TryGetValue(request.UserName, out user))
            {
                return new Msg(-1);
            }
            if (!IsCurrentToken(user, request.Token))
            {
                return new Msg(-2);
            }
            if (user.Files.ContainsKey(request.SaveName))
            {
                return new Msg(-1);
            }
            var data = new MemoryStream();
            request.FileData.CopyTo(data);
            request.FileData = data;
            user.Files.Add(request.SaveName, request);
            return new Msg(1);
        }

        public Task<Msg> SendDicsAsync(FileUploadMessage request)
        {
            return Task.FromResult(SendDics(request));
        }

        /// <summary>
        /// -1 an unknown user, -2 nothing stored under that name, 1 stored.
        /// </summary>
        public int CheckDecryptFile(string usernmae, string fileName)
        {
            User user;
            if (!_users.TryGetValue(usernmae, out user))
            {
                return -1;
            }
            return user.Files.ContainsKey(fileName) ? 1 : -2;
        }

        public Task<int> CheckDecryptFileAsync(string usernmae, string fileName)
        {
            return Task.FromResult(CheckDecryptFile(usernmae, fileName));
        }

        /// <summary>
        /// The stored dictionaries with the original name, fill count and piece size, after the
        /// same token check as SendDics; Status -1 for an unknown user or a name never stored.
        /// </summary>
        public FileDownloadData GetDics(FileDownloadMessage request)
        {
            User user;
            FileUploadMessage stored;
            if (!_users.TryGetValue(request.UserName, out user))
            {
                return new FileDownloadData {Status = -1};
            }
            if (!IsCurrentToken(user, request.Token))
            {
                return new FileDownloadData {Status = -2};
            }
            if (!user.Files.TryGetValue(request.SaveName, out stored))
            {
                return new FileDownloadData {Status = -1};
            }
            return new FileDownloadData(stored.FileName + stored.FileExtension, stored.FillCount, stored.DataLength, stored.PieceSize, 1,
                new MemoryStream(((MemoryStream) stored.FileData).ToArray()));
        }

        public Task<FileDownloadData> GetDicsAsync(FileDownloadMessage request)
        {
            return Task.FromResult(GetDics(request));
        }

        private bool IsCurrentToken(User user, byte[] token)
        {
            return user.Token != null && _encrypt.BytesDecrypt2Str(token, user.LocalPwd) == user.Token;
        }
    }
}
