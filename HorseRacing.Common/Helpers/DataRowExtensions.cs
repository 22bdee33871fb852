using System;
using System.Data;

namespace HorseRacing.Common.Helpers
{
    /// <summary>
    /// Typed reads of a data row's column. A column the row does not have, or DBNull, gives the
    /// default value; text is trimmed and numbers may come boxed as decimal.
    /// </summary>
    public static class DataRowExtensions
    {
        private static object Value(DataRow row, string columnName)
        {
            return row.Table.Columns.Contains(columnName) ? row[columnName] : DBNull.Value;
        }

        public static string GetString(this DataRow row, string columnName)
        {
            return Value(row, columnName).ConvertToString();
        }

        public static int GetInt(this DataRow row, string columnName)
        {
            var value = Value(row, columnName);
            return value is decimal || value is double ? (int)Convert.ToDecimal(value) : value.ConvertToInt();
        }

        public static double GetDouble(this DataRow row, string columnName)
        {
            var value = Value(row, columnName);
            return value is decimal || value is double ? Convert.ToDouble(value) : value.ConvertToDouble();
        }

        public static DateTime GetDateTime(this DataRow row, string columnName)
        {
            return Value(row, columnName).ConvertToDateTime();
        }

        public static DateTime GetEUDateTime(this DataRow row, string columnName)
        {
            var value = Value(row, columnName);
            return value is DateTime ? (DateTime)value : value.ConvertToEUDateTime();
        }
    }
}
