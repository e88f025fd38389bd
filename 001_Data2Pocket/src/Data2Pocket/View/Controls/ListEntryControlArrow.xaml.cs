/*
 * Holds a user control with two dependency properties, a text string and a command, so markup that
 * uses the control can bind a caption and an action into it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Data2Pocket.View.Controls
{
    /// <summary>
    /// Interaction logic for ListEntryControlArrow.xaml
    /// </summary>
    public partial class ListEntryControlArrow : UserControl
    {
        /// <summary>
        /// The wrapper only forwards to GetValue and SetValue, because WPF bindings and styles set
        /// the value directly and would skip any extra logic here.
        /// </summary>
        public string TextText
        {
            get { return (string)GetValue(TextTextProperty); }
            set { SetValue(TextTextProperty, value); }
        }

        public ICommand ButtonCommand
        {
            get { return (ICommand)GetValue(ButtonCommandProperty); }
            set { SetValue(ButtonCommandProperty, value); }
        }

        public ListEntryControlArrow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registered without metadata, so the default is null and there is no change callback.
        /// </summary>
        public static readonly DependencyProperty TextTextProperty =
            DependencyProperty.Register(nameof(TextText), typeof(string), typeof(ListEntryControlArrow));

        public static readonly DependencyProperty ButtonCommandProperty =
            DependencyProperty.Register(nameof(ButtonCommand), typeof(ICommand), typeof(ListEntryControlArrow));
    }
}
