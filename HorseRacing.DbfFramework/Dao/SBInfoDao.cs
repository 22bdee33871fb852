/*
 * Loads SBInfo records from a DBF file and caches the list per path string. The cached list is
 * reused until the file's UTC last-write time changes or ClearCache is called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using HorseRacing.BusinessEntities;
using HorseRacing.Common.Helpers;
using HorseRacing.DbfFramework.Common;
using HorseRacing.DbfFramework.Converter;

namespace HorseRacing.DbfFramework.Dao
{
    public static class SBInfoDao
    {
        /// <summary>
        /// Stores the timestamp of the file version that Data came from.
        /// </summary>
        private class CacheEntry
        {
            public DateTime LastWriteTime;
            public List<SBInfo> Data;
        }

        /// <summary>
        /// Shared by all callers for the life of the process, with no size limit.
        /// </summary>
        private static readonly Dictionary<string, CacheEntry> _cache =
            new Dictionary<string, CacheEntry>();

        public static List<SBInfo> GetData(string path)
        {
            try
            {
                // An absent path or file returns a new empty list and does not create a cache
                // entry.
                if (string.IsNullOrEmpty(path) || !File.Exists(path))
                    return new List<SBInfo>();

                var lastWrite = File.GetLastWriteTimeUtc(path);
                // On a hit every caller receives the same List instance, so changes made by one
                // caller are visible to the others.
                if (_cache.TryGetValue(path, out var cached) && cached.LastWriteTime == lastWrite)
                {
                    return cached.Data;
                }

                var result = SBInfoConverter.Convert(DbfReader.DataSetGet(path));
                // The entry is stored only after conversion succeeds. It replaces any older entry
                // for the same path.
                _cache[path] = new CacheEntry { LastWriteTime = lastWrite, Data = result };
                return result;
            }
            catch (Exception e)
            {
                Logger.Log(e);
                return new List<SBInfo>();
            }
        }

        /// <summary>
        /// Removes all entries, so each path is read from disk on its next request.
        /// </summary>
        public static void ClearCache()
        {
            _cache.Clear();
        }
    }
}
