/*
 * Loads race comments from a DBF file and groups them by lower-cased track code. The grouped
 * result is cached per path and reused while the file's UTC last-write time stays the same.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using HorseRacing.BusinessEntities.Comment;
using HorseRacing.Common.Helpers;
using HorseRacing.DbfFramework.Common;
using HorseRacing.DbfFramework.Converter;

namespace HorseRacing.DbfFramework.Dao
{
    public static class RaceCommentInfoDao
    {
        /// <summary>
        /// Holds the timestamp of the file version that Data was built from.
        /// </summary>
        private class CacheEntry
        {
            public DateTime LastWriteTime;
            public Dictionary<string, List<RaceCommentInfo>> Data;
        }

        /// <summary>
        /// Static and shared by all callers, keyed by the exact path string.
        /// </summary>
        private static readonly Dictionary<string, CacheEntry> _cache =
            new Dictionary<string, CacheEntry>();

        public static Dictionary<string, List<RaceCommentInfo>> GetRaceComments(string path)
        {
            try
            {
                // A missing file gives an empty dictionary without touching the cache, so a stale
                // entry for that path stays in place.
                if (string.IsNullOrEmpty(path) || !File.Exists(path))
                    return new Dictionary<string, List<RaceCommentInfo>>();

                var lastWrite = File.GetLastWriteTimeUtc(path);
                // A matching timestamp returns the cached dictionary instance itself, not a copy.
                if (_cache.TryGetValue(path, out var cached) && cached.LastWriteTime == lastWrite)
                {
                    return cached.Data;
                }

                // Lookups by track code must use the lower-cased code. A null TrackCode would
                // throw here and fall into the catch block.
                var result = RaceCommentInfoConverter.Convert(DbfReader.DataSetGet(path))
                    .GroupBy(x => x.TrackCode.ToLower())
                    .ToDictionary(group => group.Key, group => group.ToList());

                // An entry is stored only after a successful read, so a failure never caches an
                // empty result.
                _cache[path] = new CacheEntry { LastWriteTime = lastWrite, Data = result };
                return result;
            }
            catch (Exception e)
            {
                Logger.Log(e);
                return new Dictionary<string, List<RaceCommentInfo>>();
            }
        }

        /// <summary>
        /// Empties the cache for every path, forcing fresh reads.
        /// </summary>
        public static void ClearCache()
        {
            _cache.Clear();
        }
    }
}
