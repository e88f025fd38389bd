/*
 * Names the nine views, from start and extension selection through analysis and copying to
 * results.
 */
namespace Data2Pocket.ViewModel.ViewModels
{
    public enum View
    {
        StartView,
        FileExtension,
        LimitSelection,
        Analyse,
        AnalyseResult,
        Copy,
        Result,
        StartError,
        SourceList
    }
}
