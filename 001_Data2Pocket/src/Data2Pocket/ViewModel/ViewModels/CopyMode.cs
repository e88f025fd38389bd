/*
 * Two copy modes, AllInOne and FolderStructure, valued 0 and 1.
 */
namespace Data2Pocket.ViewModel.ViewModels
{
    public enum CopyMode
    {
        AllInOne,
        FolderStructure
    }
}
