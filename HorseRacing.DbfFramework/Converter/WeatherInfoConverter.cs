/*
 * Maps each row of a weather table to a WeatherInfo, reading all nine fields as strings by column
 * name through EntityMapper.
 */
using HorseRacing.BusinessEntities.WeatherInfo;
using HorseRacing.Common.Helpers;
using HorseRacing.DbfFramework.Common;
using System.Collections.Generic;
using System.Data;

namespace HorseRacing.DbfFramework.Converter
{
    public static class WeatherInfoConverter
    {
        public static List<WeatherInfo> Convert(DataTable table)
        {
            // Unlike the track and statistics converters, no Id is assigned here. A null or empty
            // table gives an empty list, and every other row yields one entity.
            return EntityMapper.Convert<WeatherInfo>(table, row => new WeatherInfo
            {
                MeetingDetails = row.GetString("Meeting Details"),
                TrackType = row.GetString("TrackType"),
                TrackCondition = row.GetString("TrackCondition"),
                Penetrometer = row.GetString("Penetrometer"),
                WeatherForecast = row.GetString("WeatherForecast"),
                Rail = row.GetString("Rail"),
                Irrigation = row.GetString("Irrigation"),
                Rainfall = row.GetString("Rainfall"),
                Comment = row.GetString("Comment"),
            });
        }
    }
}
