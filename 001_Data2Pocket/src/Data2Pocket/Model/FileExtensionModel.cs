/*
 * Holds one file-extension entry: its name, command, style and whether it is added.
 */
using System.Windows;
using System.Windows.Input;

namespace Data2Pocket.Model
{
    public class FileExtensionModel
    {
        public string Name { get; set; }
        public ICommand Command { get; set; }
        public Style Style { get; set; }
        public bool IsAdded { get; set; }
    }
}
