/*
 * Pins how a 0–100 slider maps to byte sizes and how a size is shown. Positions give
 * 10^(position/10) rounded down: 51 gives about 125892.5, so 125892.
 */
using Data2Pocket.Helper;
using Xunit;

namespace Data2Pocket.Tests
{
    public class FileSizeHelperTests
    {
        [Fact]
        public void SliderPositionsAndSizeTexts()
        {
            Assert.Equal(1, FileSizeHelper.GetBytes(0));
            Assert.Equal(125892, FileSizeHelper.GetBytes(51));
            Assert.Equal(1258925411, FileSizeHelper.GetBytes(91));
            Assert.Equal(10000000000, FileSizeHelper.GetBytes(100));

            Assert.Equal("1 B", FileSizeHelper.GetSizeText(1));
            // Each unit divides by 1024, shown with at most one decimal: 125892 / 1024 ≈ 122.94,
            // so 122.9 KB. The number is formatted in the current culture.
            Assert.Equal(122.9 + " KB", FileSizeHelper.GetSizeText(125892));
            Assert.Equal(1.2 + " GB", FileSizeHelper.GetSizeText(1258925411));
            Assert.Equal(9.3 + " GB", FileSizeHelper.GetSizeText(10000000000));

            Assert.Equal("1023 B", FileSizeHelper.GetSizeText(1023));
            Assert.Equal("1 KB", FileSizeHelper.GetSizeText(1024));
            // The unit is picked before rounding. 1048575 bytes is still below 1 MB, and 1023.999
            // KB rounds to 1024.
            Assert.Equal("1024 KB", FileSizeHelper.GetSizeText(1048575));
            Assert.Equal("1 MB", FileSizeHelper.GetSizeText(1048576));
            Assert.Equal("1024 MB", FileSizeHelper.GetSizeText(1073741823));
            Assert.Equal("1 GB", FileSizeHelper.GetSizeText(1073741824));
        }
    }
}
