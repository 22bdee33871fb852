/*
 * Keeps a single shared list of black book entries, read from an XML file on first use and written
 * back to the same file. The first read of Data calls LoadData, which drops expired entries and
 * rewrites the file if any were dropped. Lookups, filtering and deletion all work on that
 * in-memory list. Deletions are not saved until SaveData is called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using HorseRacing.BusinessEntities;
using HorseRacing.BusinessEntities.BlackBook;
using HorseRacing.Common;
using HorseRacing.Common.Helpers;

namespace HorseRacing.BusinessLogic
{
    public sealed class BlackBookManager
    {
        private List<BlackBook> _data;
        /// <summary>
        /// Eager singleton; the private constructor below means this is the only instance.
        /// </summary>
        private static readonly BlackBookManager _instance = new BlackBookManager();
        public static BlackBookManager Instance
        {
            get
            {
                return _instance;
            }
        }

        private BlackBookManager()
        {
        }

        public List<BlackBook> Data
        {
            get
            {
                // The file is read only once; after that, every caller shares the same list until
                // the setter replaces it.
                if (_data == null)
                {
                    _data = LoadData();
                }
                return _data;
            }
            set
            {
                _data = value;
            }
        }

        public List<BlackBook> GetByType(BlackBookType type)
        {
            return Data.FindAll(x => x.Type == type);
        }

        public List<BlackBook> LoadData()
        {
            var result = new List<BlackBook>();
            if (File.Exists(PathHelper.GetBlackBookFile()))
            {
                // Resets the file's attributes, clearing flags such as read-only, before it is
                // read.
                File.SetAttributes(PathHelper.GetBlackBookFile(), FileAttributes.Normal);
                result = (List<BlackBook>)XmlHelper.XmlDeserializeFromString(File.ReadAllText(PathHelper.GetBlackBookFile()), typeof(List<BlackBook>));
            }
            var cleanResult = new List<BlackBook>();
            var isDirty = false;
            // Keeps entries whose expiration is now or later. The file is rewritten only if at
            // least one entry was dropped.
            foreach (var item in result)
            {
                if (item.ExpirationDate >= DateTime.Now)
                {
                    cleanResult.Add(item);
                }
                else
                {
                    isDirty = true;
                }
            }
            if (isDirty)
                SaveData(cleanResult);
            return cleanResult;
        }

        public void SaveData(List<BlackBook> data = null)
        {
            // With no argument it saves Instance.Data, which loads the file first if it has not
            // been read yet.
            var blackBooks = data == null ? Instance.Data : data;
            var content = XmlHelper.XmlSerializeToString(blackBooks);
            // FileMode.Create replaces any existing file, so the whole list is always written in
            // full.
            using (var stream = new FileStream(PathHelper.GetBlackBookFile(), FileMode.Create, FileAccess.ReadWrite))
            {
                stream.Write(System.Text.Encoding.UTF8.GetBytes(content), 0, System.Text.Encoding.UTF8.GetBytes(content).Length);
            }
        }

        public BlackBook GetData(Guid id)
        {
            return Data.FirstOrDefault(it => it.Id == id);
        }

        public bool ContainsHorse(RaceHorseInfo raceHorseInfo)
        {
            if (raceHorseInfo == null)
                return false;
            foreach (var blackBook in Data)
            {
                // Compares names case-insensitively with ToLower. It checks expiry again because
                // an entry can expire after loading.
                if (blackBook.Type == BlackBookType.Horse && blackBook.Horse.ToLower() == raceHorseInfo.HorseName.ToLower() && blackBook.ExpirationDate >= DateTime.Now)
                {
                    return true;
                }
            }
            return false;
        }

        public void DeleteData(Guid id)
        {
            // If no entry has this id, item is null and nothing is removed. Removal changes only
            // memory until SaveData runs.
            var item = Data.FirstOrDefault(it => it.Id == id);
            Data.Remove(item);
        }
    }
}
