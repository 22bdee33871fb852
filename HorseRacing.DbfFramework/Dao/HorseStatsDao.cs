/*
 * Loads horse statistics from a DBF file and groups them by lower-cased horse name. It fills in
 * each record's gap in days to the next record in its group. Results are cached per path string
 * and reused while the file's UTC last-write time is unchanged. ClearCache forces the next call to
 * read the file again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using HorseRacing.BusinessEntities;
using HorseRacing.Common.Helpers;
using HorseRacing.DbfFramework.Common;
using HorseRacing.DbfFramework.Converter;

namespace HorseRacing.DbfFramework.Dao
{
    public static class HorseStatsDao
    {
        /// <summary>
        /// Pairs a file timestamp with the grouped data built from that version of the file.
        /// </summary>
        private class CacheEntry
        {
            public DateTime LastWriteTime;
            public Dictionary<string, List<HorseStats>> Data;
        }

        /// <summary>
        /// Keyed by the exact path string, so two different spellings of the same file are cached
        /// separately.
        /// </summary>
        private static readonly Dictionary<string, CacheEntry> _cache =
            new Dictionary<string, CacheEntry>();

        public static Dictionary<string, List<HorseStats>> GetHorseStats(string path)
        {
            try
            {
                // A null, empty or nonexistent path returns a fresh empty dictionary and leaves
                // the cache untouched.
                if (string.IsNullOrEmpty(path) || !File.Exists(path))
                    return new Dictionary<string, List<HorseStats>>();

                var lastWrite = File.GetLastWriteTimeUtc(path);
                // A hit returns the same dictionary instance that is stored in the cache, so
                // callers share it and any change they make shows up in later calls.
                if (_cache.TryGetValue(path, out var cached) && cached.LastWriteTime == lastWrite)
                {
                    return cached.Data;
                }

                // Lower-casing the key makes lookups case-insensitive only for callers that also
                // lower-case the name. GroupBy keeps the file's row order inside each group.
                var result = HorseStatsConverter
                    .Convert(DbfReader.DataSetGet(path))
                    .GroupBy(x => x.Horse.ToLower())
                    .ToDictionary(group => group.Key, group => group.ToList());

                foreach (var group in result)
                {
                    // For example, a group whose rows are dated 10 March and then 24 February gets
                    // 14 on the first record (14.0 days run through ConvertToInt) and 0 on the
                    // last. The sign depends on rows being newest-first.
                    for (int i = 0; i < group.Value.Count; i++)
                    {
                        if (i < group.Value.Count - 1)
                        {
                            group.Value[i].DaysInt =
                                group.Value[i].Date.Subtract(group.Value[i + 1].Date).TotalDays
                                    .ConvertToInt();
                        }
                        else
                        {
                            // The last record in each group has no following record to compare
                            // with, so its gap is set to 0.
                            group.Value[i].DaysInt = 0;
                        }
                    }
                }

                // The cache is written only after the day gaps are set, so cached data always
                // includes them.
                _cache[path] = new CacheEntry { LastWriteTime = lastWrite, Data = result };
                return result;
            }
            catch (Exception e)
            {
                Logger.Log(e);
                return new Dictionary<string, List<HorseStats>>();
            }
        }

        /// <summary>
        /// Drops every cached entry, so the next GetHorseStats call for any path reads its file
        /// again.
        /// </summary>
        public static void ClearCache()
        {
            _cache.Clear();
        }
    }
}
