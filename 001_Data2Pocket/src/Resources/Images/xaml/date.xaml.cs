/*
 * WPF user control code-behind with no behaviour beyond loading its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Resources.Images.xaml
{
    public partial class date : UserControl
    {
        public date()
        {
            InitializeComponent();
        }
    }
}
