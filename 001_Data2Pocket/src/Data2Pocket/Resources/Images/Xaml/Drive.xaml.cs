using AbCommons;

namespace Data2Pocket.Resources.Images.Xaml
{
    /// <summary>
    /// Interaction logic for Drive.xaml
    /// </summary>
    public partial class Drive : System.Windows.Controls.UserControl
    {
        public Drive()
        {
            // Builds the drawing declared in Drive.xaml; each instance gets its own element tree.
            InitializeComponent();
        }
    }
}
