using System.Windows.Controls;

namespace Data2Pocket.View.Views
{
    /// <summary>
    /// Interaction logic for FileExtensionView.xaml
    /// </summary>
    public partial class FileExtensionView : UserControl
    {
        public FileExtensionView()
        {
            InitializeComponent();
        }
    }
}
