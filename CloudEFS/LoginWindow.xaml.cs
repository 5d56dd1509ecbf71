/*
 * Login dialog that loads a saved user name and password from app settings, fetches a captcha
 * image asynchronously, validates the form and sends the credentials through Common._wcf.Login.
 * The password is always re-encrypted with the local safe code before sending. A saved password is
 * kept as Base64 of the password with the code appended, encrypted with that code, and _isEncrypt
 * records whether Model.Password still holds that saved form. On success the window writes
 * settings, puts the token and credentials into Tag as an anonymous object and sets DialogResult
 * so the caller can read them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using CloudEFS.MControls;
using CloudEFSInterfaces;
using CloudEFSModel;
using CloudEFSStaticTools;

namespace CloudEFS
{
    public partial class LoginWindow
    {
        /// <summary>
        /// Created by reflection from the CloudEFSCommon assembly; every encrypt and decrypt step
        /// in this window goes through it.
        /// </summary>
        private IEncrypt _encryptservice;
        /// <summary>
        /// True while Model.Password holds the saved Base64 ciphertext instead of typed text; any
        /// key typed in the password box other than Tab or Return clears it.
        /// </summary>
        private bool _isEncrypt;

        public LoginWindow()
        {
            InitializeComponent();
            _encryptservice =
                (IEncrypt)
                    Assembly.Load("CloudEFSCommon").CreateInstance("CloudEFSCommon.Encrypt", false);
            Model = new ViewModel();
            // Compared against lowercase "true", which is what SetAppSettings writes through
            // ToString().ToLower().
            if (Common.GetAppSettings("saveusername") == "true")
            {
                Model.SaveUserName = true;
                Model.UserName = Common.GetAppSettings("username");
            }
            if (Common.GetAppSettings("savepwd") == "true")
            {
                _isEncrypt = true;
                Model.SavePwd = true;
                Model.Password = Common.GetAppSettings("pwd");
                // Puts the saved ciphertext into the box so it shows as filled, then focuses the
                // local code box, since that code is needed to decrypt it.
                PasswordBox1.PasswordBox.Password = Model.Password;
                LocalPwdBox1.PasswordBox.Focus();
            }
            DataContext = Model;
            // The brush is created before the request, so the continuation only has to swap its
            // ImageSource.
            var validateImg = new ImageBrush();
            validateImg.Stretch = Stretch.Fill;
            validateImg.Opacity = 0.9;
            Model.ValidateImg = validateImg;
            // The continuation runs off the UI thread, so it marshals through Dispatcher.Invoke;
            // t.Result rethrows if the request faulted.
            Common._wcf.GetValidateTask().ContinueWith(t => Dispatcher.Invoke(delegate
            {
                var bmp = new BitmapImage();
                bmp.BeginInit();
                bmp.StreamSource = t.Result;
                bmp.EndInit();
                Model.ValidateImg.ImageSource = bmp;
            }));
        }

        public ViewModel Model { get; set; }

        public void ShowMMessagebox(string content)
        {
            var m = new MMessagebox {Owner = this, LabelTxt = content};
            m.ShowDialog();
        }

        /// <summary>
        /// Returns 1 when all four fields are filled, otherwise -1 after showing a message and
        /// focusing the first empty field, checked in the order user name, password, local code,
        /// captcha.
        /// </summary>
        public int Check()
        {
            var result = 1;
            if (string.IsNullOrEmpty(Model.UserName))
            {
                result = -1;
                ShowMMessagebox("请输入用户名！");
                UserNameBox1.TextBox1.Focus();
            }
            else if (string.IsNullOrEmpty(Model.Password))
            {
                result = -1;
                ShowMMessagebox("请输入密码！");
                PasswordBox1.PasswordBox.Focus();
            }
            else if (string.IsNullOrEmpty(Model.LocalSafePwd))
            {
                result = -1;
                ShowMMessagebox("请输入本地安全码！");
                LocalPwdBox1.PasswordBox.Focus();
            }
            else if (string.IsNullOrEmpty(Model.ValidateCode))
            {
                result = -1;
                ShowMMessagebox("请输入验证码！");
                ValidateBox1.TextBox1.Focus();
            }
            return result;
        }

        /// <summary>
        /// Builds the password bytes to send. Example: the saved text decrypts to "secret987654"
        /// and the code is "987654"; the length 12 is over 6 and the last six characters equal the
        /// code, so the encrypted "secret" is sent. Only a six-character code can ever match the
        /// suffix.
        /// </summary>
        private byte[] TryGetPwdFromAppSettingsByLocal()
        {
            byte[] pwd = null;
            if (_isEncrypt) //在config里取到了，需要本地解密
            {
                // Convert.FromBase64String throws if the saved value is not valid Base64.
                var originPwd = _encryptservice.BytesDecrypt2Str(Convert.FromBase64String(Model.Password),Model.LocalSafePwd);
                // A wrong local code yields a mismatching suffix, or too short a text to hold one,
                // so an encrypted empty password is sent and the server rejects it.
                if (originPwd.Length > 6 && originPwd.Substring(originPwd.Length - 6, 6) == Model.LocalSafePwd)
                {
                    pwd = _encryptservice.StrEncrypt2Bytes(originPwd.Substring(0,originPwd.Length - 6), Model.LocalSafePwd);
                }
                else
                {
                    pwd = _encryptservice.StrEncrypt2Bytes("", Model.LocalSafePwd);
                }
            }
            else //跳过密文解密，直接本地加密
            {
                pwd = _encryptservice.StrEncrypt2Bytes(Model.Password, Model.LocalSafePwd);
            }
            return pwd;
        }

        /// <summary>
        /// Update check runs first; when CheckUpdate reports a positive count the updater is
        /// launched and this process exits without logging in.
        /// </summary>
        public void Login(object sender, RoutedEventArgs e)
        {
            if (Common.CheckUpdate(new[] {"CloudEFS.exe"}) > 0)
            {
                Process.Start(new ProcessStartInfo(Common.Local + "CloudEFSUpdate.exe"));
                Application.Current.Shutdown();
                return;
            }
            // The disabled button blocks a second submit while a request is pending, including
            // repeated Return presses routed here from Window_KeyUp.
            if (LoginButton.IsEnabled)
            {
                // The overlay is shown before validation, so a failed Check has to hide it again
                // in the else branch.
                PlayLoginAnimation();
                if (Check() > 0)
                {
                    Common._wcf.Login(Model.UserName, TryGetPwdFromAppSettingsByLocal(),Model.ValidateCode)
                       .ContinueWith(t => Dispatcher.Invoke(delegate
                        {
                            // A failed call is handled like an unknown status, so the form does not
                            // stay locked behind the loading grid.
                            if (t.IsFaulted)
                            {
                                RefreshValidateImg();
                                HideLoginGrid();
                                return;
                            }
                            // Status 1 is success, -1 is a wrong captcha, -2 and -3 show the user
                            // name or password message, and any other value only refreshes the
                            // captcha and unlocks the form.
                            if (t.Result.Status == 1)
                            {
                                // Settings are written only after a successful login, so changes
                                // to the save options take effect only then.
                                SetAppSettings();
                                // The caller reads these four string properties by reflection; the
                                // token arrives encrypted and is decrypted with the local code,
                                // and Pwd is the plaintext password from ConvertPwd.
                                Tag = new { Token = _encryptservice.BytesDecrypt2Str(t.Result.Token,Model.LocalSafePwd), UserName = Model.UserName, Pwd = ConvertPwd() ,LocalPwd = Model.LocalSafePwd};
                                HideLoginGrid();
                                ShowMMessagebox("登录成功！");
                                DialogResult = true;
                            }
                            else
                            {
                                // Every non-success status fetches a new captcha image before its
                                // message is shown.
                                RefreshValidateImg();
                                HideLoginGrid();
                                if (t.Result.Status == -1)
                                {
                                    ShowMMessagebox("验证码错误！");
                                    ValidateBox1.TextBox1.Focus();
                                }
                                if (t.Result.Status == -2 || t.Result.Status == -3)
                                {
                                    ShowMMessagebox("用户名或密码错误！");
                                    UserNameBox1.TextBox1.Focus();
                                }
                            }
                        }));
                }
                else HideLoginGrid();
            }
        }

        /// <summary>
        /// Returns the plaintext password: the saved ciphertext decrypted with its last six
        /// characters removed, or Model.Password unchanged when it was typed or the decrypted text
        /// has six characters or fewer. Unlike TryGetPwdFromAppSettingsByLocal, it does not compare
        /// the suffix with the code.
        /// </summary>
        private string ConvertPwd()
        {
            if (_isEncrypt)
            {
                var originPwd = _encryptservice.BytesDecrypt2Str(Convert.FromBase64String(Model.Password),Model.LocalSafePwd);
                if (originPwd.Length > 6)
                {
                    return originPwd.Substring(0, originPwd.Length - 6);
                }
            }
            return Model.Password;
        }

        /// <summary>
        /// Writes all four settings in one ChangeAppSettings call; a cleared option stores an empty
        /// string so the previous value is overwritten.
        /// </summary>
        private void SetAppSettings()
        {
            var dic = new Dictionary<string, string>();
            if (Model.SaveUserName)
            {
                dic.Add("username", Model.UserName);
            }
            else
            {
                dic.Add("username", "");
            }
            if (Model.SavePwd)
            {
                // An untouched saved password is already in saved form and is kept; a typed one is
                // stored as Base64 of Encrypt(password + code, code), e.g. "pw" with code "123456"
                // encrypts "pw123456", the format TryGetPwdFromAppSettingsByLocal and ConvertPwd
                // unpack.
                if (_isEncrypt)
                {
                    dic.Add("pwd", Model.Password);
                }
                else
                {
                    dic.Add("pwd",
                        Convert.ToBase64String(_encryptservice.StrEncrypt2Bytes(Model.Password+Model.LocalSafePwd, Model.LocalSafePwd)));
                }
            }
            else
            {
                dic.Add("pwd", "");
            }
            dic.Add("saveusername", Model.SaveUserName.ToString().ToLower());
            dic.Add("savepwd", Model.SavePwd.ToString().ToLower());
            Common.ChangeAppSettings(dic);
        }

        public void Regist(object sender, RoutedEventArgs e)
        {
            Process.Start("explorer.exe", Common.CreateUrl);
        }

        private void ValidateImg_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            RefreshValidateImg();
        }

        public void RefreshValidateImg()
        {
            Common._wcf.GetValidateTask().ContinueWith(t => Dispatcher.Invoke(delegate
           {
               Model.ValidateImg.ImageSource = null;
               var bmp = new BitmapImage();
               bmp.BeginInit();
               bmp.StreamSource = t.Result;
               bmp.EndInit();
               Model.ValidateImg.ImageSource = bmp;
           }));
        }

        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            // Return anywhere in the window submits the form; Login ignores it while the button is
            // disabled.
            if (e.Key == Key.Return)
            {
                LoginButton.Button1.Focus();
                Login(sender, e);
            }
        }

        private void PasswordBox1_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            // Any real edit makes Model.Password typed text that must not be Base64-decoded as
            // ciphertext; Tab and Return are excluded since they only move focus or submit.
            if (e.Key !=Key.Tab && e.Key != Key.Return)
            {
                _isEncrypt = false;
            }
        }

        /// <summary>
        /// Saving the password requires saving the user name, so unchecking the name also clears
        /// the password option.
        /// </summary>
        private void SaveUserName_Unchecked(object sender, RoutedEventArgs e)
        {
            Model.SavePwd = false;
        }

        /// <summary>
        /// The reverse rule: checking the password option also checks the user name option.
        /// </summary>
        private void SavePwd_Checked(object sender, RoutedEventArgs e)
        {
            Model.SaveUserName = true;
        }

        /// <summary>
        /// Disables the button and shows the overlay with an endless two-second rotation;
        /// HideLoginGrid undoes all three by dropping the transform and re-enabling the button.
        /// </summary>
        private void PlayLoginAnimation()
        {
            LoginButton.IsEnabled = false;
            MShelterGrid.Visibility = Visibility.Visible;
            var rt = new RotateTransform();
            MShelterGrid.LoadingImg.RenderTransform = rt;
            var da = new DoubleAnimation(0, 360, TimeSpan.FromSeconds(2));
            da.RepeatBehavior = RepeatBehavior.Forever;
            rt.BeginAnimation(RotateTransform.AngleProperty, da);
        }

        private void HideLoginGrid()
        {
            MShelterGrid.Visibility = Visibility.Hidden;
            MShelterGrid.LoadingImg.RenderTransform = null;
            LoginButton.IsEnabled = true;
        }
    }
}
