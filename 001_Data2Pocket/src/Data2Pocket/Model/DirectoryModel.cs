/*
 * Plain holder pairing a name with a command and a background brush, without change notification.
 */
using System.Windows.Input;
using System.Windows.Media;

namespace Data2Pocket.Model
{
    public class DirectoryModel
    {
        public string Name { get; set; }
        public ICommand Command { get; set; }
        public Brush Background { get; set; }
    }
}
