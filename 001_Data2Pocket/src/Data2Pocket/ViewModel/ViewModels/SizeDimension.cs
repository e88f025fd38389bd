/*
 * Size units from Byte to Gigabyte, numbered 0 to 3 in declaration order.
 */
namespace Data2Pocket.ViewModel.ViewModels
{
    public enum SizeDimension
    {
        Byte,
        Kilobyte,
        Megabyte,
        Gigabyte
    }
}
