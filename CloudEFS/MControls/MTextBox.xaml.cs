/*
 * User control wrapping a TextBox named TextBox1 that exposes TextContent, IsSelectAll and
 * m_MaxLength as bindable dependency properties. When IsNum is set, the preview handler discards
 * text input that does not start with a digit. On focus, the whole text is selected unless
 * IsSelectAll has been turned off.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text.RegularExpressions;
namespace CloudEFS.MControls
{
    /// <summary>
    /// MTextBox.xaml 的交互逻辑
    /// </summary>
    public partial class MTextBox : UserControl
    {
        /// <summary>
        /// Plain CLR property, not a dependency property, so it can be set but not bound; it is
        /// read on every text input.
        /// </summary>
        public bool IsNum { get; set; }

        public MTextBox()
        {
            InitializeComponent();
        }

        public  static readonly DependencyProperty TextContentProperty =
                    DependencyProperty.Register("TextContent", typeof(string), typeof(MTextBox), new
                    FrameworkPropertyMetadata(string.Empty));
 
        public static readonly DependencyProperty IsSelectAllProperty =
         DependencyProperty.Register("IsSelectAll", typeof(bool), typeof(MTextBox), new
         FrameworkPropertyMetadata(true));

        /// <summary>
        /// Registered without metadata, so it reads 0 until something sets it.
        /// </summary>
        public static readonly DependencyProperty m_MaxLengthProperty =
           DependencyProperty.Register("m_MaxLength", typeof(int), typeof(MTextBox));
        public string TextContent
        {
            get { return (string)GetValue(TextContentProperty); }
            set { SetValue(TextContentProperty, value); }
        }

        public bool IsSelectAll
        {
            get { return (bool)GetValue(IsSelectAllProperty); }
            set { SetValue(IsSelectAllProperty, value); }
        }
        public int m_MaxLength
        {
            get { return (int)GetValue(m_MaxLengthProperty); }
            set { SetValue(m_MaxLengthProperty, value); }
        }


        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            var regex=new Regex("^[0-9]+");
            if (IsNum)
            {
                // For example, a typed "3" passes; a "-" is marked handled here and never reaches
                // TextBox1.
                if (!regex.IsMatch(e.Text))
                    e.Handled = true;
            }
        }

        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            if (IsSelectAll)
            {
                TextBox1.SelectAll();
            }
        }
    }
}
