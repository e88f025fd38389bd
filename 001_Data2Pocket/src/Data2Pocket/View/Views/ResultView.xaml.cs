/*
 * Holds the code-behind for this view, which does nothing beyond loading its markup by calling
 * InitializeComponent.
 */
using AbCommons;
using Data2Pocket.Resources.Localizations;
using Data2Pocket.View.Windows;
using Data2Pocket.ViewModel;

using System.Windows.Controls;

namespace Data2Pocket.View.Views
{
    /// <summary>
    /// Interaction logic for ResultView.xaml
    /// </summary>
    public partial class ResultView : UserControl
    {
        public ResultView()
        {
            InitializeComponent();
        }
    }
}
