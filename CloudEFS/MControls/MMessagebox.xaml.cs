/*
 * Modal message window that shows the text in LabelTxt; the button click handler and the
 * Return-key handler both set DialogResult to true, which closes the window and returns true to
 * the caller.
 */
using System.Windows;
using System.Windows.Input;

namespace CloudEFS.MControls
{
    /// <summary>
    /// MMessagebox.xaml 的交互逻辑
    /// </summary>
    public  partial class MMessagebox : Window
    {
        public MMessagebox()
        {
            InitializeComponent();
        }

        private void MButton_OnBtnClick(object sender, RoutedEventArgs e)
        {
            // WPF allows this only when the window was opened with ShowDialog; otherwise it throws
            // InvalidOperationException.
            DialogResult = true;
        }
        public static readonly DependencyProperty LabelTxtProperty =
        DependencyProperty.Register("LabelTxt", typeof(string), typeof(MMessagebox), new FrameworkPropertyMetadata(string.Empty));
 
        public string LabelTxt
        {
            get { return (string)GetValue(LabelTxtProperty); }
            set { SetValue(LabelTxtProperty, value); }
        }

        private void MMessageBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
               MButton_OnBtnClick(sender,e);
            }
        }
    }
}
