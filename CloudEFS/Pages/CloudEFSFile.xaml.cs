/*
 * Code-behind of the file page. The user picks a source file and a target folder through dialogs,
 * and the choices go into a FileViewModel bound as DataContext. The Encrypt and Decrypt handlers
 * first validate the choices through an IFileEncrypt, then run the work in the background. Init
 * must run before either handler, since it is what creates _fileEncrypt from the login keys. The
 * view model is handed to the IFileEncrypt calls along with the paths, and RunBusy shows whatever
 * message the background job returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using CloudEFSInterfaces;
using CloudEFSModel;
using CloudEFSStaticTools;
using OpenFileDialog = Microsoft.Win32.OpenFileDialog;

namespace CloudEFS.Pages
{
    public partial class CloudEFSFile
    {
        /// <summary>
        /// Loaded by reflection from the CloudEFSCommon assembly, like LoginWindow's IEncrypt.
        /// </summary>
        private IFileEncrypt _fileEncrypt;

        public CloudEFSFile()
        {
            InitializeComponent();
            Model = new FileViewModel();
            DataContext = Model;
        }

        public FileViewModel Model { get; set; }

        /// <summary>
        /// Takes the keys Token, UserName, Pwd and LocalPwd that MainWindow builds from the login.
        /// </summary>
        public void Init(Dictionary<string, string> userinfodic)
        {
            // The comma-separated list is lowered so that names compare without regard to case. A
            // missing key becomes an empty string, which splits into a single empty name.
            var forbidFileNames = (Common.GetAppSettings("forbidfilenames") ?? "").ToLower().Split(',');
            // The constructor arguments go in the order user name, token, local code, forbidden
            // names. A key missing from userinfodic throws KeyNotFoundException.
            _fileEncrypt =
                (IFileEncrypt)
                    Assembly.Load("CloudEFSCommon").CreateInstance("CloudEFSCommon.FileEncrypt", false, BindingFlags.Default, null,
                        new object[] {userinfodic["UserName"], userinfodic["Token"], userinfodic["LocalPwd"], forbidFileNames}, null, null);
        }

        private static void ShowMMessagebox(string content)
        {
            ((MainWindow) System.Windows.Application.Current.MainWindow).ShowMMessagebox(content);
        }

        private static string ChooseFile()
        {
            var dialog = new OpenFileDialog();
            // Returns null on cancel, so the callers' ?? keeps the path chosen before.
            return dialog.ShowDialog() == true ? dialog.FileName : null;
        }

        /// <summary>
        /// The folder ends with a separator, since FileEncrypt appends the file name to it.
        /// </summary>
        private static string ChooseFolder()
        {
            var dialog = new FolderBrowserDialog();
            // Trimming before appending avoids a doubled separator: C:\ stays C:\ and D:\out
            // becomes D:\out\.
            return dialog.ShowDialog() == DialogResult.OK ? dialog.SelectedPath.TrimEnd('\\') + "\\" : null;
        }

        private void ChooseEncryptFile_OnBtnClick(object sender, RoutedEventArgs e)
        {
            Model.EncryptFilePath = ChooseFile() ?? Model.EncryptFilePath;
        }

        private void ChooseEncryptFile2Path_OnBtnClick(object sender, RoutedEventArgs e)
        {
            Model.EncryptFile2Path = ChooseFolder() ?? Model.EncryptFile2Path;
        }

        private void ChooseDecryptFile_OnBtnClick(object sender, RoutedEventArgs e)
        {
            Model.DecryptFilePath = ChooseFile() ?? Model.DecryptFilePath;
        }

        private void ChooseDecryptFile2Path_OnBtnClick(object sender, RoutedEventArgs e)
        {
            Model.DecryptFile2Path = ChooseFolder() ?? Model.DecryptFile2Path;
        }

        private void Encrypt_OnBtnClick(object sender, RoutedEventArgs e)
        {
            string msg;
            // The tests show Check refusing a missing file, a missing folder, and a name that is
            // empty, forbidden or lacks an extension, each with its own message.
            if (!_fileEncrypt.Check(Model.EncryptFileName, Model.EncryptFilePath, Model.EncryptFile2Path, out msg))
            {
                ShowMMessagebox(msg);
                return;
            }
            RunBusy(() =>
            {
                // 1 is done; -2 is a file size out of range or a login the server no longer knows,
                // -1 a failure to store the dictionaries.
                switch (_fileEncrypt.Encrypt(Model.EncryptFilePath, Model))
                {
                    case 1:
                        return "加密成功！";
                    case -2:
                        return "加密失败！文件大小须在32字节到2047MB之间，或登录已失效。";
                    default:
                        return "加密失败！加密信息未能保存到服务器。";
                }
            });
        }

        private void Decrypt_OnBtnClick(object sender, RoutedEventArgs e)
        {
            string msg;
            if (!_fileEncrypt.CheckExist(Model.DecryptFilePath, Model.DecryptFile2Path, out msg))
            {
                ShowMMessagebox(msg);
                return;
            }
            RunBusy(() =>
            {
                // Only the file name is passed, without its folder. The returned code is ignored,
                // and msg alone is shown to the user.
                _fileEncrypt.Decrypt(Path.GetFileName(Model.DecryptFilePath), Model, out msg);
                return msg;
            });
        }

        /// <summary>
        /// Runs the job off the UI thread while MainWindow.Isdoing blocks switching and closing,
        /// then shows the message it returns.
        /// </summary>
        private void RunBusy(Func<string> job)
        {
            // The flag and the overlay are set on the UI thread before the task starts, and they
            // are cleared only in the continuation.
            MainWindow.Isdoing = true;
            Model.Progress = 0;
            MShelterGrid.Visibility = Visibility.Visible;
            // ContinueWith runs on a pool thread, so Dispatcher.Invoke brings the UI updates back
            // to the page's thread. The flag and overlay are reset there before t.Result is read.
            Task.Factory.StartNew(job).ContinueWith(t => Dispatcher.Invoke(delegate
            {
                MainWindow.Isdoing = false;
                MShelterGrid.Visibility = Visibility.Hidden;
                ShowMMessagebox(t.Result);
            }));
        }
    }
}
