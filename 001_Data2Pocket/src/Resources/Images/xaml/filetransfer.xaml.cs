/*
 * WPF user control code-behind; its constructor only builds the content declared in markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Resources.Images.xaml
{
    public partial class filetransfer : UserControl
    {
        public filetransfer()
        {
            InitializeComponent();
        }
    }
}
