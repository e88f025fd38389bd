/*
 * Window code-behind that creates the view model as its data context and saves that model's
 * settings when the window closes.
 */
using Data2Pocket.ViewModel;

using System.ComponentModel;
using System.Windows;

namespace Data2Pocket.View.Windows
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            DataContext = new MainViewModel();
        }

        /// <summary>
        /// Casts DataContext back, so it must stay a MainViewModel.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            ((MainViewModel)DataContext).Settings.Save();
        }
    }
}
