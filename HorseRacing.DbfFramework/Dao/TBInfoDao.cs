/*
 * Loads TBInfo records from a DBF file and caches the list per path string. The list is served
 * from the cache while the file's UTC last-write time matches the cached one.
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
    public static class TBInfoDao
    {
        /// <summary>
        /// Stores the timestamp that shows which version of the file Data reflects.
        /// </summary>
        private class CacheEntry
        {
            public DateTime LastWriteTime;
            public List<TBInfo> Data;
        }

        /// <summary>
        /// Static and keyed by the exact path string, so its entries last until ClearCache is
        /// called.
        /// </summary>
        private static readonly Dictionary<string, CacheEntry> _cache =
            new Dictionary<string, CacheEntry>();

        public static List<TBInfo> GetData(string path)
        {
            try
            {
                // A missing file gives an empty list without caching, so adding the file later is
                // picked up on the next call.
                if (string.IsNullOrEmpty(path) || !File.Exists(path))
                    return new List<TBInfo>();

                var lastWrite = File.GetLastWriteTimeUtc(path);
                // Comparing only the timestamp means that a rewrite keeping the same last-write
                // time would still be served from the cache.
                if (_cache.TryGetValue(path, out var cached) && cached.LastWriteTime == lastWrite)
                {
                    return cached.Data;
                }

                // TBInfoConverter maps each row. The result is cached only when no exception
                // occurred.
                var result = TBInfoConverter.Convert(DbfReader.DataSetGet(path));
                _cache[path] = new CacheEntry { LastWriteTime = lastWrite, Data = result };
                return result;
            }
            catch (Exception e)
            {
                Logger.Log(e);
                return new List<TBInfo>();
            }
        }

        /// <summary>
        /// Clears every cached path, so the next GetData call reads from disk.
        /// </summary>
        public static void ClearCache()
        {
            _cache.Clear();
        }
    }
}
