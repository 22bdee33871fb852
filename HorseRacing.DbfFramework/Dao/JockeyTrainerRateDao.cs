/*
 * Reads one HTML file that holds both jockey and trainer rate tables. It returns jockey rates
 * keyed by name and passes trainer rates back through the out parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HorseRacing.BusinessEntities.UserRatings;
using HorseRacing.Common.Helpers;
using HorseRacing.DbfFramework.Common;
using HorseRacing.DbfFramework.Converter;

namespace HorseRacing.DbfFramework.Dao
{
    public static class JockeyTrainerRateDao
    {
        public static Dictionary<string, JockeyTrainerRate> GetData(string path,
            out Dictionary<string, JockeyTrainerRate> trainerRates)
        {
            try
            {
                // A single read produces both tables, and the trainer table comes back through the
                // out variable.
                var jockeyTable = HtmlReader.DataSetGet(path, out var trainerTable);
                // ToDictionary throws if a name appears twice, which sends control to the catch
                // block.
                trainerRates = JockeyTrainerRateConverter.Convert(trainerTable)
                    .ToDictionary(rate => rate.Name, rate => rate);
                return JockeyTrainerRateConverter.Convert(jockeyTable)
                    .ToDictionary(rate => rate.Name, rate => rate);
            }
            catch (Exception e)
            {
                // Trainer rates are reset to empty here even if they were built before the jockey
                // conversion failed. Both results are empty after any error.
                Logger.Log(e);
                trainerRates = new Dictionary<string, JockeyTrainerRate>();
            }

            return new Dictionary<string, JockeyTrainerRate>();
        }
    }
}
