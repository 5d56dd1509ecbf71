/*
 * Grid subclass exposing two bindable dependency properties for its markup to display:
 * LabelContent text, which defaults to empty, and a numeric Progress, which defaults to zero.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;

namespace CloudEFS.MControls
{
    public partial class MShelterGrid4Main : Grid
    {

        public static readonly DependencyProperty LabelContentProperty =
            DependencyProperty.Register("LabelContent", typeof(string), typeof(MShelterGrid4Main), new
            FrameworkPropertyMetadata(string.Empty));

        public string LabelContent
        {
            get { return (string)GetValue(LabelContentProperty); }
            set { SetValue(LabelContentProperty, value); }
        }
        /// <summary>
        /// The default is written 0d because WPF rejects a registration whose default value type
        /// differs from the property type; a plain 0 would be an int and throw.
        /// </summary>
        public static readonly DependencyProperty ProgressProperty =
        DependencyProperty.Register("Progress", typeof(double), typeof(MShelterGrid4Main), new
        FrameworkPropertyMetadata(0d));
        public double Progress
        {
            get { return (double)GetValue(ProgressProperty); }
            set { SetValue(ProgressProperty, value); }
        }
        public MShelterGrid4Main()
        {
            InitializeComponent();
        }
    }
}
