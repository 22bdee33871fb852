/*
 * Keeps one process-wide CRRatings collection that is loaded lazily from an XML file and written
 * back on request. The first read of Data deserializes the file, or starts with an empty
 * collection if the file is missing. AddData merges ratings into that cached list in memory, and
 * nothing reaches disk until SaveData serializes the whole cached collection over the file.
 */
using System.IO;
using System.Linq;
using System.Text;
using HorseRacing.BusinessEntities.UserRatings;
using HorseRacing.Common;
using HorseRacing.Common.Helpers;

namespace HorseRacing.BusinessLogic
{
    public sealed class CRRatingManager
    {
        private static readonly CRRatingManager _instance = new CRRatingManager();

        /// <summary>
        /// Null until Data is first read; calling LoadData directly returns a new object and never
        /// fills this cache.
        /// </summary>
        private CRRatings _data;

        private CRRatingManager()
        {
        }

        public static CRRatingManager Instance => _instance;

        public CRRatings Data
        {
            get
            {
                if (_data == null)
                    _data = LoadData();
                return _data;
            }
        }

        public void AddData(CRRating rating)
        {
            // A rating is identified by date ticks, track, race number and horse name, so a second
            // rating for the same horse in the same race updates the first instead of being added
            // as a duplicate.
            var existing = Data.CRRatingList.FirstOrDefault(item =>
                item.DateTicks == rating.DateTicks && item.Track == rating.Track &&
                item.RaceNumber == rating.RaceNumber && item.HorseName == rating.HorseName);
            if (existing != null)
            {
                // Only the three HorseStates fields are copied onto the match, and its other
                // values stay as they were.
                existing.HorseStatesDateTicks = rating.HorseStatesDateTicks;
                existing.HorseStatesRaceNumber = rating.HorseStatesRaceNumber;
                existing.HorseStatesTrack = rating.HorseStatesTrack;
            }
            else
            {
                Data.CRRatingList.Add(rating);
            }
        }

        public CRRatings LoadData()
        {
            var ratings = new CRRatings();
            var crRatingFile = PathHelper.GetCRRatingFile();

            if (File.Exists(crRatingFile))
            {
                File.SetAttributes(crRatingFile, FileAttributes.Normal);
                ratings = (CRRatings) XmlHelper.XmlDeserializeFromString(File.ReadAllText(crRatingFile),
                    typeof(CRRatings));
            }

            return ratings;
        }

        public void SaveData()
        {
            var xmlString = XmlHelper.XmlSerializeToString(Instance.Data);

            using (var fs = new FileStream(PathHelper.GetCRRatingFile(), FileMode.Create, FileAccess.ReadWrite))
            {
                fs.Write(Encoding.UTF8.GetBytes(xmlString), 0, Encoding.UTF8.GetBytes(xmlString).Length);
            }
        }
    }
}
