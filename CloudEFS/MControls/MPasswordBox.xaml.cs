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

        public static readonly DependencyProperty MyPropertyProperty1 =
        DependencyProperty.Register("PwdContent", typeof(string), typeof(MPasswordBox), new
        FrameworkPropertyMetadata(string.Empty));

        public static readonly DependencyProperty MyPropertyProperty2 =
          DependencyProperty.Register("m_MaxLength", typeof(int), typeof(MPasswordBox));

        /// <summary>
        /// DefaultValue only informs designers; the property is registered without a default, so it
        /// starts at 0, which PasswordBox treats as no length limit.
        /// </summary>
        [DefaultValue(4)]
        public int m_MaxLength
        {
            get { return (int)GetValue(MyPropertyProperty2); }
            set { SetValue(MyPropertyProperty2, value); }
        }

        public bool IsNum { get; set; }

        public string PwdContent
        {
            get { return (string)GetValue(MyPropertyProperty1); }
            set { SetValue(MyPropertyProperty1, value); }
        }
       

        /// <summary>
        /// The password cannot be bound, so each change is copied out here; setting PwdContent from
        /// outside never changes the box.
        /// </summary>
        private void PasswordBox_OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            PwdContent = (sender as PasswordBox).Password;
        }

        private void PasswordBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Only the start is anchored: "5x" passes, "x5" is blocked.
            var regex=new Regex("^[0-9]+");
           
            if (IsNum)
            {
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
