using AbCommons;
using Data2Pocket.Resources.Localizations;
using Data2Pocket.ViewModel;

using System.Windows.Controls;

namespace Data2Pocket.View.Views
{
    /// <summary>
    /// Interaction logic for LimitSelectionView.xaml
    /// </summary>
    public partial class LimitSelectionView : UserControl
    {
        public LimitSelectionView()
        {
            // Loads LimitSelectionView.xaml and attaches any event handlers named there to methods
            // of this class.
            InitializeComponent();
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A view taken off the window loses its DataContext, and its binding clears the selection.
            var index = ((ComboBox)sender).SelectedIndex;
            if (DataContext is MainViewModel viewModel && index >= 0)
            {
                viewModel.Settings.DateMode = (ViewModel.ViewModels.DateMode)index;
            }
        }
    }
}
