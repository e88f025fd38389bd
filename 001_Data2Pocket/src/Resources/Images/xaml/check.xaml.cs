/*
 * WPF user control code-behind whose only logic loads its markup-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace Resources.Images.xaml
{
    public partial class check : UserControl
    {
        public check()
        {
            InitializeComponent();
        }
    }
}
