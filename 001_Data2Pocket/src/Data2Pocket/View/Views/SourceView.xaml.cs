/*
 * Holds the code-behind for this view, whose only step is loading its markup through
 * InitializeComponent.
 */
using Data2Pocket.ViewModel;

using System.Windows;
using System.Windows.Controls;

namespace Data2Pocket.View.Views
{
    /// <summary>
    /// Interaction logic for SourceView.xaml
    /// </summary>
    public partial class SourceView : UserControl
    {
        public SourceView()
        {
            InitializeComponent();
        }
    }
}
