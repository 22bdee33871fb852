using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace HorseRacing.DbfFramework.Common
{
    /// <summary>
    /// A thin wrapper over one SQLite database file. Each call opens its own connection. The values
    /// handed to the insert and update builders come with their quotes already doubled by the
    /// caller, so they are written inside single quotes as they are.
    /// </summary>
    public class SQLiteDatabase
    {
        private readonly string _connectionString;

        public SQLiteDatabase(string file)
        {
            _connectionString = $"Data Source={file}";
        }

        public DataTable GetDataTable(string sql, params SQLiteParameter[] parameters)
        {
            var table = new DataTable();
            using (var connection = new SQLiteConnection(_connectionString))
            using (var command = new SQLiteCommand(sql, connection))
            {
                connection.Open();
                command.Parameters.AddRange(parameters);
                using (var reader = command.ExecuteReader())
                {
                    table.Load(reader);
                }
            }
            return table;
        }

        public int ExecuteNonQuery(string sql)
        {
            using (var connection = new SQLiteConnection(_connectionString))
            using (var command = new SQLiteCommand(sql, connection))
            {
                connection.Open();
                return command.ExecuteNonQuery();
            }
        }

        public void Insert(string tableName, Dictionary<string, string> values)
        {
            ExecuteNonQuery(InsertCommand(tableName, values));
        }

        public void Update(string tableName, Dictionary<string, string> values, string where)
        {
            ExecuteNonQuery(UpdateCommand(tableName, values, where));
        }

        public string InsertCommand(string tableName, Dictionary<string, string> values)
        {
            return $"insert into {tableName}({string.Join(", ", values.Keys)}) values({string.Join(", ", values.Values.Select(v => $"'{v}'"))});";
        }

        public string UpdateCommand(string tableName, Dictionary<string, string> values, string where)
        {
            return $"update {tableName} set {string.Join(", ", values.Select(v => $"{v.Key} = '{v.Value}'"))} where {where};";
        }
    }
}
