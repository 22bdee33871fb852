/*
 * Keeps one process-wide UserRatings object that is read lazily from an XML file and written back
 * on request. The Data getter loads on first access, and SaveData serializes whatever Data
 * currently holds, so edits made to that object persist.
 */
using HorseRacing.BusinessEntities;
using HorseRacing.Common;
using HorseRacing.Common.Helpers;
using System.IO;
using System.Text;
using HorseRacing.BusinessEntities.UserRatings;

namespace HorseRacing.BusinessLogic
{
    public sealed class UserRatingsManager
    {
        private static readonly UserRatingsManager _instance = new UserRatingsManager();

        private UserRatings _data;

        public static UserRatingsManager Instance
        {
            get { return _instance; }
        }

        private UserRatingsManager()
        {
            
        }

        public UserRatings Data
        {
            get
            {
                if (_data == null)
                {
                    // If the file is missing, an empty UserRatings is cached here.
                    _data = LoadData();
                }
                return _data;
            }
        }

        /// <summary>
        /// Returns a new object on each call without updating the cached Data.
        /// </summary>
        public UserRatings LoadData()
        {
            UserRatings ratings = new UserRatings();
            if (File.Exists(PathHelper.GetUserRatingsFile()))
            {
                File.SetAttributes(PathHelper.GetUserRatingsFile(), FileAttributes.Normal); // removing read-only attributes of the file
                ratings = (UserRatings)XmlHelper.XmlDeserializeFromString(File.ReadAllText(PathHelper.GetUserRatingsFile()), typeof(UserRatings));
            }
            return ratings;
        }

        public void SaveData()
        {
            string xml = XmlHelper.XmlSerializeToString(Instance.Data);
            // FileMode.Create truncates an existing file or creates a new one, so the XML fully
            // replaces the previous content.
            using (var fs = new FileStream(PathHelper.GetUserRatingsFile(), FileMode.Create, FileAccess.ReadWrite))
            {
                fs.Write(Encoding.UTF8.GetBytes(xml), 0, Encoding.UTF8.GetBytes(xml).Length);
            }
        }
    }
}
