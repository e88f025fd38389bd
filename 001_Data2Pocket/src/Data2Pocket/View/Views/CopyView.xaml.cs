/*
 * Holds the code-behind for this view, which loads its markup and then starts an endless pulsing
 * fade on the transfer icon.
 */
using AbCommons;
using Data2Pocket.Resources.Localizations;
using Data2Pocket.ViewModel;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Data2Pocket.View.Views
{
    /// <summary>
    /// Interaction logic for CopyView.xaml
    /// </summary>
    public partial class CopyView : UserControl
    {
        public CopyView()
        {
            InitializeComponent();
            // This must come after InitializeComponent, which is what assigns TransferIcon.
            InitAnimations();
        }

        private void InitAnimations()
        {
            // Fades from opacity 1 to 0.2 over one second, then AutoReverse fades it back, so each
            // pulse takes two seconds and repeats without end.
            var animation = new DoubleAnimation(1, 0.2, new Duration(System.TimeSpan.FromSeconds(1)))
            {
                AutoReverse = true,
                RepeatBehavior = RepeatBehavior.Forever
            };
            TransferIcon.BeginAnimation(OpacityProperty, animation);
        }
    }
}
