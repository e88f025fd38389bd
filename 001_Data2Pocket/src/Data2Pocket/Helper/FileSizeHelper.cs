using Data2Pocket.ViewModel.ViewModels;
using System;

namespace Data2Pocket.Helper
{
    /// <summary>
    /// Turns the positions of the file size sliders into bytes and sizes into text.
    /// </summary>
    public static class FileSizeHelper
    {
        private static readonly string[] Units = { "B", "KB", "MB", "GB" };

        /// <summary>
        /// Gets the bytes that a slider position from 0 to 100 means: 10^(position/10).
        /// </summary>
        public static long GetBytes(int sliderValue)
        {
            return (long)Math.Pow(10, sliderValue / 10.0);
        }

        /// <summary>
        /// Gets the size in the largest dimension (1024-based) that keeps the number at 1 or more.
        /// </summary>
        public static string GetSizeText(long bytes)
        {
            var dimension = SizeDimension.Byte;
            while (dimension < SizeDimension.Gigabyte && bytes >= Math.Pow(1024, (int)dimension + 1))
            {
                dimension++;
            }

            return Math.Round(bytes / Math.Pow(1024, (int)dimension), 1) + " " + Units[(int)dimension];
        }
    }
}
