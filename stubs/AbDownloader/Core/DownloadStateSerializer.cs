// Stand-in for the maker's AbDownloader library (not served by any registry): a download kept as an XML state file.
using System;
using System.IO;
using System.Xml.Linq;
using AbDownloader.Data;

namespace AbDownloader.Core
{
    /// <summary>
    /// Writes a download to and reads it from an XML file.
    /// </summary>
    public static class DownloadStateSerializer
    {
        /// <summary>
        /// Writes the download to the file, creating its folder.
        /// </summary>
        public static void Serialize(IDownloadItem item, string filePath)
        {
            var data = item.DownloadData;
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            new XElement("DownloadItem",
                new XAttribute("Uri", data.Uri),
                new XAttribute("FileDirectory", data.FileDirectory),
                new XAttribute("FileName", data.FileName),
                new XAttribute("Overwrite", data.Overwrite),
                new XAttribute("State", item.State.State)).Save(filePath);
        }

        /// <summary>
        /// Reads a download from the file.
        /// </summary>
        public static IDownloadItem Deserialize(string filePath)
        {
            var root = XElement.Load(filePath);
            var item = new DownloadItem(new DownloadItemData(new Uri((string)root.Attribute("Uri")), (string)root.Attribute("FileDirectory"), (string)root.Attribute("FileName"), (bool)root.Attribute("Overwrite")));
            item.State.State = (DownloadState)Enum.Parse(typeof(DownloadState), (string)root.Attribute("State"));
            return item;
        }
    }
}
