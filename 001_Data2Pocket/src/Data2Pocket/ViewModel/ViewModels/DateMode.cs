/*
 * Two date modes, New and Changed, valued 0 and 1.
 */
namespace Data2Pocket.ViewModel.ViewModels
{
    public enum DateMode
    {
        New,
        Changed
    }
}
