/*
 * User control around a PasswordBox that copies the typed password into the bindable PwdContent
 * property. When IsNum is set, it blocks text input that does not start with a digit. On focus it
 * selects the whole existing password, so new typing replaces it.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text.RegularExpressions;
namespace CloudEFS.MControls
{
    /// <summary>
    /// MPasswordBox.xaml 的交互逻辑
    /// </summary>
    public  partial class MPasswordBox : UserControl
    {
        public MPasswordBox()
        {
            InitializeComponent();
        }

        public static readonly DependencyProperty PwdContentProperty =
        DependencyProperty.Register("PwdContent", typeof(string), typeof(MPasswordBox), new
        FrameworkPropertyMetadata(string.Empty));

        public static readonly DependencyProperty m_MaxLengthProperty =
          DependencyProperty.Register("m_MaxLength", typeof(int), typeof(MPasswordBox));

        [DefaultValue(4)]
        public int m_MaxLength
        {
            get { return (int)GetValue(m_MaxLengthProperty); }
            set { SetValue(m_MaxLengthProperty, value); }
        }

        /// <summary>
        /// Plain CLR property with no change notification, read each time a text input event
        /// arrives.
        /// </summary>
        public bool IsNum { get; set; }

        public string PwdContent
        {
            get { return (string)GetValue(PwdContentProperty); }
            set { SetValue(PwdContentProperty, value); }
        }
       

        private void PasswordBox_OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            // PasswordBox.Password is not a dependency property, so copying it here on each change
            // is what lets PwdContent be bound.
            PwdContent = (sender as PasswordBox).Password;
        }

        private void PasswordBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            var regex=new Regex("^[0-9]+");
           
            if (IsNum)
            {
                // For example, a typed "7" matches and passes; an "x" fails, and marking the event
                // handled keeps it from reaching the box.
                if (!regex.IsMatch(e.Text))
                    e.Handled = true;
            }
        }

        private void PasswordBox_GotFocus(object sender, RoutedEventArgs e)
        {
            PasswordBox.SelectAll();
        }
    }
}
