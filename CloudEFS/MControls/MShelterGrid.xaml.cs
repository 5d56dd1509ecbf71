/*
 * Grid subclass whose markup is loaded by InitializeComponent; it exposes one bindable string,
 * LabelContent, which defaults to an empty string rather than null.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;

namespace CloudEFS.MControls
{
    public partial class MShelterGrid : Grid
    {

        public static readonly DependencyProperty LabelContentProperty =
            DependencyProperty.Register("LabelContent", typeof(string), typeof(MShelterGrid), new
            FrameworkPropertyMetadata(string.Empty));

        public string LabelContent
        {
            get { return (string)GetValue(LabelContentProperty); }
            set { SetValue(LabelContentProperty, value); }
        }
        public MShelterGrid()
        {
            InitializeComponent();
        }
    }
}
