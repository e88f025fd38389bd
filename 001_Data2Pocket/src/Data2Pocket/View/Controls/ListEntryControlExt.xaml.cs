/*
 * Holds a user control with four dependency properties: a text string, a command, an added flag
 * and a button style. Markup using the control can bind each of them, which lets one control show
 * different states and looks.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Data2Pocket.View.Controls
{
    /// <summary>
    /// Interaction logic for ListEntryControlExt.xaml
    /// </summary>
    public partial class ListEntryControlExt : UserControl
    {
        /// <summary>
        /// These wrappers only call GetValue and SetValue, because bindings and styles write the
        /// property directly and would skip any extra code.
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

        public bool IsAdded
        {
            get { return (bool)GetValue(IsAddedProperty); }
            set { SetValue(IsAddedProperty, value); }
        }

        public Style ButtonStyle
        {
            get { return (Style)GetValue(ButtonStyleProperty); }
            set { SetValue(ButtonStyleProperty, value); }
        }

        public ListEntryControlExt()
        {
            InitializeComponent();
        }

        public static readonly DependencyProperty TextTextProperty =
            DependencyProperty.Register(nameof(TextText), typeof(string), typeof(ListEntryControlExt));

        public static readonly DependencyProperty ButtonCommandProperty =
            DependencyProperty.Register(nameof(ButtonCommand), typeof(ICommand), typeof(ListEntryControlExt));

        /// <summary>
        /// Registered without metadata, so the flag starts as false, the default for bool, and
        /// nothing runs when it changes.
        /// </summary>
        public static readonly DependencyProperty IsAddedProperty =
            DependencyProperty.Register(nameof(IsAdded), typeof(bool), typeof(ListEntryControlExt));
        
        /// <summary>
        /// The style starts as null when no value is given.
        /// </summary>
        public static readonly DependencyProperty ButtonStyleProperty =
            DependencyProperty.Register(nameof(ButtonStyle), typeof(Style), typeof(ListEntryControlExt));
    }
}
