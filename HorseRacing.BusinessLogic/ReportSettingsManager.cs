/*
 * Holds a single ReportSettings object that is built from defaults or from an XML file on first
 * access and written back by SaveData. Data caches the result of LoadData, so later reads and
 * edits all share one instance. Calling LoadData directly returns a fresh object without touching
 * that cache. SaveData serializes the cached instance, replacing the file's contents.
 */
using System.IO;
using System.Text;
using HorseRacing.BusinessEntities.Filter;
using HorseRacing.Common;
using HorseRacing.Common.Helpers;

namespace HorseRacing.BusinessLogic
{
    public sealed class ReportSettingsManager
    {
        private static readonly ReportSettingsManager _instance = new ReportSettingsManager();

        private ReportSettings _data;

        private ReportSettingsManager()
        {
        }

        public static ReportSettingsManager Instance => _instance;

        public ReportSettings Data
        {
            get
            {
                if (_data == null)
                    _data = LoadData();
                return _data;
            }
        }

        public ReportSettings LoadData()
        {
            // The all-true defaults stand only when the file is missing; a file that exists
            // replaces them as a whole.
            var reportSettings = GetDefaults();
            var reportSettingsFile = PathHelper.GetReportSettingsFile();

            if (File.Exists(reportSettingsFile))
            {
                // Resetting the attributes to Normal removes read-only, so the FileMode.Create
                // open in SaveData can later write to the file.
                File.SetAttributes(reportSettingsFile, FileAttributes.Normal);
                reportSettings =
                    (ReportSettings) XmlHelper.XmlDeserializeFromString(File.ReadAllText(reportSettingsFile),
                        typeof(ReportSettings));
            }

            return reportSettings;
        }

        public ReportSettings GetDefaults()
        {
            // Every flag starts true, and each call returns a new object that is separate from the
            // cached Data.
            var settings = new ReportSettings
            {
                API = true,
                FirstLS = true,
                SecondLS = true,
                ThirdLS = true,
                Peak = true,
                Base = true,
                BRT = true,
                PRT = true,
                RLEN = true,
                HCP = true,
                AAPD = true,
                AAPW = true,
                Win = true,
                PLC = true,
                CIS = true,
                PKR = true,
                LSR = true,
                RP = true,
                PRSPR = true,
                CR = true,
                CRPlus = true,
                MR = true,
                MRStar = true,
                MRPlus = true
            };
            return settings;
        }

        public void SaveData()
        {
            var xmlString = XmlHelper.XmlSerializeToString(Instance.Data);

            using (var fs = new FileStream(PathHelper.GetReportSettingsFile(), FileMode.Create, FileAccess.ReadWrite))
            {
                fs.Write(Encoding.ASCII.GetBytes(xmlString), 0, Encoding.ASCII.GetBytes(xmlString).Length);
            }
        }
    }
}
