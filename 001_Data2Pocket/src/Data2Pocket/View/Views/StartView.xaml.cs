/*
 * Holds the code-behind for this view, which does nothing beyond loading its markup through
 * InitializeComponent.
 */
using AbCommons;
using Data2Pocket.Resources.Localizations;
using Data2Pocket.ViewModel;

using System.Windows;
using System.Windows.Controls;

namespace Data2Pocket.View.Views
{
    /// <summary>
    /// Interaction logic for StartView.xaml
    /// </summary>
    public partial class StartView : UserControl
    {
        public StartView()
        {
            InitializeComponent();
        }
    }
}
