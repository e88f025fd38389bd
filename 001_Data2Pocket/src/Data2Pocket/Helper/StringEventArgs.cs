/*
 * Event argument object carrying one string that is set only at construction.
 */
namespace Data2Pocket.Helper
{
    public class StringEventArgs
    {
        public string Value { get; private set; }

        public StringEventArgs(string value)
        {
            Value = value;
        }
    }
}
