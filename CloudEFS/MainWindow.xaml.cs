/*
 * Main shell window whose constructor first shows the login dialog modally and closes itself if
 * login is not confirmed. Otherwise it copies the login result into a string dictionary and hands
 * it to the file page. Side buttons switch the frame between file, notebook and account pages and
 * open a slide-out menu. The static Isdoing flag, also read by App, blocks page switching,
 * closing, logout and update while it is set.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using CloudEFS.MControls;
using CloudEFS.Pages;
using CloudEFSStaticTools;
using IWshRuntimeLibrary;

namespace CloudEFS
{
    public partial class MainWindow
    {
        /// <summary>
        /// Public and static so other code can mark a long operation; while true, navigation,
        /// shutdown, logout and update are refused and Closing is cancelled.
        /// </summary>
        public static Boolean Isdoing = false;
        /// <summary>
        /// Keys are the property names of the login Tag object: Token, UserName, Pwd and LocalPwd.
        /// </summary>
        Dictionary<string, string> userinfodic = new Dictionary<string, string>(); 

        public int GridWidth { get; set; }

        public MainWindow()
        {
            // Evaluates to 125, the target width of the menu grow animation in MButton_MouseEnter.
            GridWidth = 61 * 2 + 3;
            InitializeComponent();
            var lw = new LoginWindow();
            // ShowDialog returns false when the dialog closes without DialogResult set to true;
            // Close then ends this window from inside its constructor.
            if (lw.ShowDialog()==false)
            {
                Close();
                return;
            }
            object o = lw.Tag;
            // Reflection is needed because Tag holds an anonymous type; each value is cast to
            // string, which all four properties are.
            foreach (var property in o.GetType().GetProperties())
            {
                userinfodic.Add(property.Name, (string)property.GetValue(o));
            }
            (Mframe.Content as CloudEFSFile).Init(userinfodic);
        }

        private void MButton_MouseEnter(object sender, MouseEventArgs e)
        {
            // Opens the menu only when it is hidden: it fades the frame out, then grows Grid1 from
            // zero to GridWidth and to its current ActualHeight while fading it in, each over 0.2
            // seconds.
            if (Grid1.Visibility == Visibility.Hidden)
            {
                var da = new DoubleAnimation(1.0, 0.0, TimeSpan.FromSeconds(0.2));
                Mframe.BeginAnimation(OpacityProperty, da);
                Grid1.Visibility = Visibility.Visible;
                var da1 = new DoubleAnimation(0, GridWidth, TimeSpan.FromSeconds(0.2));
                var da2 = new DoubleAnimation(0, Grid1.ActualHeight, TimeSpan.FromSeconds(0.2));
                var da3 = new DoubleAnimation(0, 1, TimeSpan.FromSeconds(0.2));
                Grid1.BeginAnimation(WidthProperty, da1);
                Grid1.BeginAnimation(HeightProperty, da2);
                Grid1.BeginAnimation(OpacityProperty, da3);
            }
        }

        private void Grid1_MouseLeave(object sender, MouseEventArgs e)
        {
            HideMenu();
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            HideMenu();
        }

        private void Hidden_OnMouseEnter(object sender, MouseEventArgs e)
        {
            HideMenu();
        }

        private void HideMenu()
        {
            // Hides the menu at once and fades the frame back in; the grow animations are not
            // reversed, so the next open restarts them from zero.
            if (Grid1.Visibility == Visibility.Visible)
            {
                Grid1.Visibility = Visibility.Hidden;
                var da3 = new DoubleAnimation(0, 1, TimeSpan.FromSeconds(0.2));
                Mframe.BeginAnimation(OpacityProperty, da3);
            }
        }

        private void File_OnBtnClick(object sender, RoutedEventArgs e)
        {
            // All three page switches follow one pattern: navigate only when the target page is
            // not already shown and nothing is busy, highlight the chosen button and reset the
            // other two. When busy a message is shown instead, and clicking the current page does
            // nothing.
            if (!(Mframe.NavigationService.Content is CloudEFSFile) && !Isdoing)
            {
                BtnFile.BtnBg = new SolidColorBrush(Color.FromArgb(175, 143, 188, 143));
                // The file page is built in code rather than by URI because it needs Init with the
                // user dictionary before navigation.
                var cefs = new CloudEFSFile();
                cefs.Init(userinfodic);
                Mframe.NavigationService.Navigate(cefs);
                BtnNotebook.BtnBg = new SolidColorBrush(Color.FromArgb(175, 135, 206, 250));
                BtnAccount.BtnBg = new SolidColorBrush(Color.FromArgb(175, 135, 206, 250));
            }
            if (Isdoing && !(Mframe.NavigationService.Content is CloudEFSFile))
                ShowMMessagebox("无法切换！正在忙碌中...");
        }

        private void Notebook_OnBtnClick(object sender, RoutedEventArgs e)
        {
            if (!(Mframe.NavigationService.Content is CloudEFSNoteBook)&&!Isdoing)
            {
                BtnNotebook.BtnBg = new SolidColorBrush(Color.FromArgb(175, 143, 188, 143));
                Mframe.NavigationService.Navigate(new Uri("/Pages/CloudEFSNoteBook.xaml", UriKind.Relative));
                BtnFile.BtnBg = new SolidColorBrush(Color.FromArgb(175, 135, 206, 250));
                BtnAccount.BtnBg = new SolidColorBrush(Color.FromArgb(175, 135, 206, 250));
            }
            if (Isdoing && !(Mframe.NavigationService.Content is CloudEFSNoteBook))
                ShowMMessagebox("无法切换！正在忙碌中...");
        }

        private void Account_OnBtnClick(object sender, RoutedEventArgs e)
        {
            if (!(Mframe.NavigationService.Content is CloudEFSAccount)&&!Isdoing)
            {
                BtnAccount.BtnBg = new SolidColorBrush(Color.FromArgb(175, 143, 188, 143));
                Mframe.NavigationService.Navigate(new Uri("/Pages/CloudEFSAccount.xaml", UriKind.Relative));
                BtnNotebook.BtnBg = new SolidColorBrush(Color.FromArgb(175, 135, 206, 250));
                BtnFile.BtnBg = new SolidColorBrush(Color.FromArgb(175, 135, 206, 250));
            }
            if (Isdoing && !(Mframe.NavigationService.Content is CloudEFSAccount))
                ShowMMessagebox("无法切换！正在忙碌中...");
        }

        private void Close_OnBtnClick(object sender, RoutedEventArgs e)
        {
            if (!Isdoing)
            {
                Application.Current.Shutdown();
            }
            else
            {
                ShowMMessagebox("请稍后，正在忙碌中...");
            }
        }

        private void LogOut_OnBtnClick(object sender, RoutedEventArgs e)
        {
            if (!Isdoing)
            {
                // Starts a fresh CloudEFS.exe from the application's base directory, then shuts
                // this instance down.
                var process = new Process();
                var psi = new ProcessStartInfo(AppDomain.CurrentDomain.BaseDirectory + "CloudEFS.exe");
                process.StartInfo = psi;
                process.Start();
                Application.Current.Shutdown();
            }
            else
            {
                ShowMMessagebox("请稍后，正在忙碌中...");
            }
        }

        private void Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Process.Start(Common.Url);
        }

        public void ShowMMessagebox(string content)
        {
            var m = new MMessagebox();
            // Messages longer than 10 characters get a 500-wide box.
            if (content.Length > 10)
            {
                m.Width = 500;
            }
            m.Owner = this;
            m.LabelTxt = content;
            m.ShowDialog();
        }

        private void MButton_OpenOfficial(object sender, RoutedEventArgs e)
        {
            Process.Start(Common.Url);
        }
        private void MButton_OpenManage(object sender, RoutedEventArgs e)
        {
            Process.Start(Common.Url+"/UserCenter/Manage");
        }
        private void MButton_OpenContact(object sender, RoutedEventArgs e)
        {
            Process.Start(Common.Url+"/Html/Contact.html");
        }
        private void MButton_Update(object sender, RoutedEventArgs e)
        {
            if (!Isdoing)
            {
                Process.Start(new ProcessStartInfo(Common.Local + "CloudEFSUpdate.exe"));
                Application.Current.Shutdown();
            }
            else
            {
                ShowMMessagebox("请稍后，正在忙碌中...");
            }
        }

        private void MWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancels any close while busy, including one requested by App.CloseWindow.
            if (Isdoing)
            {
                ShowMMessagebox("请稍后，正在忙碌中...");
                e.Cancel = true;
            }
        }

        private void MButton_CreateDesktopShortcut(object sender, RoutedEventArgs e)
        {
            // Writes a desktop shortcut through the Windows Script Host COM library that points at
            // the running assembly and uses its first icon. WindowStyle 1 opens a normal window,
            // and the working directory is whatever the current directory is at the time of the
            // click.
            var shell = new WshShell();
            IWshShortcut link = (IWshShortcut)shell.CreateShortcut(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\CloudEFS.lnk");
            link.TargetPath = Assembly.GetExecutingAssembly().Location;
            link.WorkingDirectory = Environment.CurrentDirectory;
            link.WindowStyle = 1;
            link.Description = "CloudEFS";
            link.IconLocation = Assembly.GetExecutingAssembly().Location + ", 0";
            link.Save();
        }
    }
}
