/*
 * Fetches weather data for a state through WeatherParser, converts it, and keys each WeatherInfo
 * by its Key property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HorseRacing.BusinessEntities.WeatherInfo;
using HorseRacing.Common.Helpers;
using HorseRacing.DbfFramework.Converter;

namespace HorseRacing.DbfFramework.Dao
{
    public static class WeatherInfoDao
    {
        public static Dictionary<string, WeatherInfo> GetData(string state)
        {
            try
            {
                // ToDictionary throws on a repeated Key, and that error is logged and gives an
                // empty dictionary, just like a failure to fetch.
                return WeatherInfoConverter.Convert(WeatherParser.GetData(state))
                    .ToDictionary(item => item.Key);
            }
            catch (Exception e)
            {
                Logger.Log(e);
                return new Dictionary<string, WeatherInfo>();
            }
        }
    }
}
