/*
 * A reusable button control whose text and background are dependency properties, so XAML can set
 * or bind them. A click on the inner Button1 is raised again as the bubbling BtnClick routed
 * event, with the MButton itself as the source.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CloudEFS.MControls
{
    public partial class MButton : UserControl
    {
        public MButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The registered name BtnContent must match the wrapper property below so that XAML and
        /// bindings reach the same value.
        /// </summary>
        public static readonly DependencyProperty BtnContentProperty =
            DependencyProperty.Register("BtnContent", typeof(string), typeof(MButton), new
            FrameworkPropertyMetadata(string.Empty));

        /// <summary>
        /// With no value set, the background is the shared, frozen LightSkyBlue brush from Brushes.
        /// </summary>
        public static readonly DependencyProperty BtnBgProperty =
            DependencyProperty.Register("BtnBg", typeof(Brush), typeof(MButton), new
            FrameworkPropertyMetadata(Brushes.LightSkyBlue));

        /// <summary>
        /// Raised when Button1 is clicked. It bubbles, so a window can handle it on the MButton.
        /// </summary>
        public static readonly RoutedEvent BtnClickEvent =
            EventManager.RegisterRoutedEvent("BtnClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MButton));

        public string BtnContent
        {
            get { return (string)GetValue(BtnContentProperty); }
            set { SetValue(BtnContentProperty, value); }
        }

        public Brush BtnBg
        {
            get { return (Brush)GetValue(BtnBgProperty); }
            set { SetValue(BtnBgProperty, value); }
        }

        public event RoutedEventHandler BtnClick
        {
            add { AddHandler(BtnClickEvent, value); }
            remove { RemoveHandler(BtnClickEvent, value); }
        }

        /// <summary>
        /// The new event args give this control as the source, so a handler above sees the MButton
        /// rather than the inner button.
        /// </summary>
        private void Button1_Click(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(BtnClickEvent, this));
        }
    }
}
