using System.Collections.Generic;
using System.Data;
using HorseRacing.BusinessEntities.UserRatings;
using HorseRacing.Common.Helpers;
using HorseRacing.DbfFramework.Common;

namespace HorseRacing.DbfFramework.Converter
{
    public static class JockeyTrainerRateConverter
    {
        /// <summary>
        /// One row of a rate table. Name is the key NameConverter makes of the name, as the
        /// program looks names up by it; a row without a name is skipped.
        /// </summary>
        public static List<JockeyTrainerRate> Convert(DataTable table)
        {
            return EntityMapper.Convert<JockeyTrainerRate>(table, row =>
            {
                var name = NameConverter.ConvertName(row.GetString("NAME"));
                if (name.Length == 0) return null;
                return new JockeyTrainerRate
                {
                    Name = name,
                    Rate = row.GetDouble("RATE"),
                    Bets = row.GetInt("BETS"),
                    Wins = row.GetInt("WINS"),
                    Return = row.GetDouble("RETURN"),
                    Outs = row.GetInt("OUTS"),
                    SR = row.GetDouble("SR"),
                    Profit = row.GetDouble("PROFIT"),
                    POT = row.GetDouble("POT")
                };
            });
        }
    }
}
