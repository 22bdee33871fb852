using System.IO;
using System.Text;
using HorseRacing.Common.Helpers;

namespace HorseRacing.Common
{
    /// <summary>
    /// The program's own settings. Like the other settings managers, they load once on first
    /// access and stay in memory until SaveData writes them as XML.
    /// </summary>
    public sealed class MainSettingsManager
    {
        private static readonly MainSettingsManager _instance = new MainSettingsManager();
        private MainSettings _data;

        private MainSettingsManager()
        {
        }

        public static MainSettingsManager Instance => _instance;

        public MainSettings Data => _data ?? (_data = LoadData());

        private static MainSettings LoadData()
        {
            var file = PathHelper.GetMainSettingsFile();
            if (!File.Exists(file)) return new MainSettings();
            File.SetAttributes(file, FileAttributes.Normal);
            return (MainSettings)XmlHelper.XmlDeserializeFromString(File.ReadAllText(file), typeof(MainSettings));
        }

        public void SaveData()
        {
            var bytes = Encoding.UTF8.GetBytes(XmlHelper.XmlSerializeToString(Data));
            using (var stream = new FileStream(PathHelper.GetMainSettingsFile(), FileMode.Create, FileAccess.ReadWrite))
            {
                stream.Write(bytes, 0, bytes.Length);
            }
        }
    }

    public class MainSettings
    {
        /// <summary>
        /// The data provider's folder.
        /// </summary>
        public string BetSelectorFolder { get; set; } = Settings.MainFolder;

        public CRFigure CRFigure { get; set; }

        public SerializableDictionary<string, SortInfo> ColumnOrder { get; set; }

        public int SelectedBottomTabIndex { get; set; }

        public long WinnerTimeLastDate { get; set; }

        public long AverageTimeLastDate { get; set; }

        public long RaceStrengthLastDate { get; set; }
    }

    /// <summary>
    /// A grid's saved column layout and sort. FormOrder has no member 0, so both directions start
    /// ascending, which XmlSerializer can write.
    /// </summary>
    public class SortInfo
    {
        public string SortColumn { get; set; }

        public FormOrder SortDirection { get; set; } = FormOrder.Ascending;

        public string TempSortColumn { get; set; }

        public FormOrder TempSortDirection { get; set; } = FormOrder.Ascending;

        public System.Collections.Generic.List<ColumnOrderItem> ColumnOrderItems { get; set; }
    }

    public class ColumnOrderItem
    {
        public int ColumnIndex { get; set; }

        public int DisplayIndex { get; set; }

        public bool Visible { get; set; }

        public int Width { get; set; }

        public string Name { get; set; }
    }
}
