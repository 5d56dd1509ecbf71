/*
 * Exercises sign-in and a file encryption round trip against an in-process CloudEFSService reached
 * through Common._wcf. Each test instance builds a fresh service and points Common._wcf at a
 * ServiceWCF wrapping it. Signing in follows a fixed order: fetch a captcha so the service stores
 * a code for Common.ClientId, read that code back, then log in with the password encrypted under
 * the local code. The file tests sign in first, because FileEncrypt is built from the decrypted
 * token, and then run Check, Encrypt, CheckExist and Decrypt on files in a new temporary
 * directory.
 */
using System;
using System.IO;
using System.Linq;
using CloudEFSCommon;
using CloudEFSInterfaces;
using CloudEFSModel;
using CloudEFSServer;
using CloudEFSStaticTools;
using Xunit;

namespace CloudEFS.Tests
{
    /// <summary>
    /// Sign-in, encrypting and decrypting through the client's own classes, with Common._wcf set
    /// to the server stand-in. Common._wcf is static, so these tests stay in one class.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// The single account entry supplies the name, password and code that the helpers below
        /// use: "tester", "secret" and "654321".
        /// </summary>
        private readonly CloudEFSService _service = new CloudEFSService(new[] {"tester,secret,654321"});
        private readonly IEncrypt _encrypt = new Encrypt();

        public JobTests()
        {
            // xUnit creates a new instance for every test, so this resets Common._wcf each time,
            // including after a test has replaced it with a service-less wrapper.
            Common._wcf = new ServiceWCF(_service);
        }

        /// <summary>
        /// Asks for a captcha and signs in as LoginWindow does: the password encrypted under the
        /// local code.
        /// </summary>
        private int SignIn(string password, string validateCode, out string token)
        {
            var output = Common._wcf.Login("tester", _encrypt.StrEncrypt2Bytes(password, "654321"), validateCode).Result;
            // The token comes back encrypted and is decrypted with the same local code. It stays
            // null for any status other than 1.
            token = output.Status == 1 ? _encrypt.BytesDecrypt2Str(output.Token, "654321") : null;
            return output.Status;
        }

        private string Captcha()
        {
            using (Stream png = Common._wcf.GetValidateTask().Result)
            {
                // Reads the first four bytes of the captcha image and compares them with the
                // expected header.
                Assert.Equal(new byte[] {0x89, 0x50, 0x4E, 0x47}, new[] {png.ReadByte(), png.ReadByte(), png.ReadByte(), png.ReadByte()}.Select(b => (byte) b));
            }
            // Reads the code straight from the service's table for this client, so the test can
            // answer the captcha without reading the image. The lookup only works after the
            // GetValidateTask call above.
            return _service.ValidateCodes[Common.ClientId];
        }

        [Fact]
        public void SignIn_NeedsTheCaptchaOfThisClientAndTheRightPassword()
        {
            string token;
            string code = Captcha();

            // Chooses a code that always differs from the real one ("0001" if the real code is
            // "0000", otherwise "0000"). The login is expected to return -1.
            Assert.Equal(-1, SignIn("secret", code == "0000" ? "0001" : "0000", out token));
            Assert.Equal(-3, SignIn("wrong", code, out token));
            Assert.Equal(-2, Common._wcf.Login("nobody", _encrypt.StrEncrypt2Bytes("secret", "654321"), code).Result.Status);
            Assert.Equal(1, SignIn("secret", code, out token));
            Assert.False(string.IsNullOrEmpty(token));
        }

        [Fact]
        public void EncryptThenDecrypt_RestoresTheFileByteForByte()
        {
            string token;
            Assert.Equal(1, SignIn("secret", Captcha(), out token));
            // Adds a trailing separator so that later string concatenation forms paths inside this
            // directory.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName + Path.DirectorySeparatorChar;
            string encryptedDir = Directory.CreateDirectory(dir + "encrypted").FullName + Path.DirectorySeparatorChar;
            string decryptedDir = Directory.CreateDirectory(dir + "decrypted").FullName + Path.DirectorySeparatorChar;
            // 255 bytes: 128 pieces of 2 bytes, the last one filled up by one byte.
            var original = new byte[255];
            new Random().NextBytes(original);
            File.WriteAllBytes(dir + "photo.jpg", original);
            var fileEncrypt = new FileEncrypt("tester", token, "654321", new string[0]);
            var model = new FileViewModel
            {
                EncryptFilePath = dir + "photo.jpg",
                EncryptFile2Path = encryptedDir,
                EncryptFileName = "stored.dat",
                DecryptFilePath = encryptedDir + "stored.dat",
                DecryptFile2Path = decryptedDir
            };
            string msg;

            Assert.True(fileEncrypt.Check(model.EncryptFileName, model.EncryptFilePath, encryptedDir, out msg), msg);
            Assert.Equal(1, fileEncrypt.Encrypt(model.EncryptFilePath, model));
            // Compares only the first 255 bytes of the stored file, since it may be longer than
            // the original.
            Assert.NotEqual(original, File.ReadAllBytes(model.DecryptFilePath).Take(original.Length));
            Assert.True(fileEncrypt.CheckExist(model.DecryptFilePath, decryptedDir, out msg), msg);
            Assert.Equal(1, fileEncrypt.Decrypt("stored.dat", model, out msg));
            // Decrypt writes the file back under its original name, photo.jpg, not under
            // stored.dat.
            Assert.Equal(original, File.ReadAllBytes(decryptedDir + "photo.jpg"));

            // The name stored.dat is now taken, so a second Check on it fails with the message
            // asserted next.
            Assert.False(fileEncrypt.Check(model.EncryptFileName, model.EncryptFilePath, encryptedDir, out msg));
            Assert.Equal("文件名已存在！", msg);
            Assert.False(fileEncrypt.CheckExist(model.EncryptFilePath, decryptedDir, out msg));
            Assert.Equal("该文件解密信息不存在！", msg);

            // A server that cannot be reached: every service call throws.
            Common._wcf = new ServiceWCF(null);
            // With no service behind the wrapper, Decrypt cannot get the key data. It returns -1
            // and sets the message checked below.
            Assert.Equal(-1, fileEncrypt.Decrypt("stored.dat", model, out msg));
            Assert.Equal("未能成功获取解密信息！", msg);
        }

        [Fact]
        public void Encrypt_RefusesATooSmallFileAndATokenTheServerDoesNotKnow()
        {
            string token;
            Assert.Equal(1, SignIn("secret", Captcha(), out token));
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName + Path.DirectorySeparatorChar;
            File.WriteAllBytes(dir + "small.txt", new byte[31]);
            File.WriteAllBytes(dir + "large.txt", new byte[300]);
            var model = new FileViewModel {EncryptFilePath = dir + "large.txt", EncryptFile2Path = dir, EncryptFileName = "stored.dat"};

            // The 31-byte file is refused with -2. The next call is refused the same way because
            // the token carries an extra character.
            Assert.Equal(-2, new FileEncrypt("tester", token, "654321", new string[0]).Encrypt(dir + "small.txt", model));
            Assert.Equal(-2, new FileEncrypt("tester", token + "x", "654321", new string[0]).Encrypt(dir + "large.txt", model));
            // After both refused calls, the test still expects 1 from CheckFileName for
            // stored.dat.
            Assert.Equal(1, Common._wcf.CheckFileName("tester", "stored.dat"));
        }
    }
}
