/*
 * File categories with explicit values, where None is zero and therefore the default.
 */
namespace Data2Pocket.ViewModel.ViewModels
{
    public enum FileType
    {
        None = 0,
        Image    = 1,
        Music    = 2,
        Video    = 3,
        Document = 4
    }
}
