/*
 * Holds the filter settings as a single lazily loaded object backed by an XML file. The first read
 * of Data calls LoadData, which starts from the defaults and swaps them for the deserialized file
 * when that file exists. Callers edit the returned object in place and then call SaveData to
 * overwrite the file with it.
 */
using System.IO;
using System.Text;
using HorseRacing.BusinessEntities.Filter;
using HorseRacing.Common;
using HorseRacing.Common.Helpers;

namespace HorseRacing.BusinessLogic
{
    public sealed class FilterSettingsManager
    {
        private static readonly FilterSettingsManager _instance = new FilterSettingsManager();
        private FilterSettings _data;

        private FilterSettingsManager()
        {
        }

        public static FilterSettingsManager Instance => _instance;

        public FilterSettings Data
        {
            get
            {
                if (_data == null)
                    _data = LoadData();
                return _data;
            }

        }

        public FilterSettings LoadData()
        {
            // The defaults apply only when the file is missing; an existing file's contents
            // replace them as a whole rather than being merged into them.
            var settings = GetDefaults();
            var filterSettingsFile = PathHelper.GetFilterSettingsFile();

            if (File.Exists(filterSettingsFile))
            {
                // Setting the attributes to Normal clears read-only, which lets the later
                // FileMode.Create save overwrite the file.
                File.SetAttributes(filterSettingsFile, FileAttributes.Normal);
                settings =
                    (FilterSettings) XmlHelper.XmlDeserializeFromString(File.ReadAllText(filterSettingsFile),
                        typeof(FilterSettings));
            }

            return settings;
        }

        public FilterSettings GetDefaults()
        {
            // Every region, meeting type and track condition flag starts on, with distance 1 to
            // 10000 and starters 1 to 30; each call builds a new object, separate from the cached
            // Data.
            var settings = new FilterSettings
            {
                Australia = true,
                NZ = true,
                HK = true,
                Singapore = true,
                DistanceFrom = 1,
                DistanceTo = 10000,
                MeetingTypeNonTab = true,
                MeetingTypeTab = true,
                StartersFrom = 1,
                StartersTo = 30,
                TrackConditionDead = true,
                TrackConditionFast = true,
                TrackConditionGood = true,
                TrackConditionHeavy = true,
                TrackConditionSlow = true,
                TrackConditionFirm = true,
                TrackConditionSoft = true
            };
            return settings;
        }

        public void SaveData()
        {
            var xmlString = XmlHelper.XmlSerializeToString(Instance.Data);

            // FileMode.Create truncates an existing file, so the new XML fully replaces the old
            // content.
            using (var fs = new FileStream(PathHelper.GetFilterSettingsFile(), FileMode.Create, FileAccess.ReadWrite))
            {
                fs.Write(Encoding.ASCII.GetBytes(xmlString), 0, Encoding.ASCII.GetBytes(xmlString).Length);
            }
        }
    }
}
