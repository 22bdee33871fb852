/*
 * Builds and runs MySQL statements against the users table through static methods that each open
 * their own connection or adapter from one shared connection string, returning rows as DataSets.
 * Search filters come from small helpers that each return either a predicate on alias p or an
 * empty string, and GetUsersWhere joins the non-empty ones with AND. Several methods catch MySQL
 * error 1054 and then retry, fall back or skip, so callers keep working whether or not the
 * code_disk column exists. EnsureCodeDiskColumn adds that column and records success in a static
 * flag, so later calls return at once.
 */
using HorseRacing.BusinessEntities;
using HorseRacing.Common;
using HorseRacing.Common.Helpers;
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Text;


namespace HorseRacing.BusinessLogic
 {
    public class DataAccessLayerClass
    {
        private int IsOnline = 0;

        /// <summary>
        /// Evaluated once, when the type is first used, and read by every method here that opens a
        /// connection or an adapter.
        /// </summary>
        private static readonly string dbConnectionString = StringCipher.Decrypt("");
        
        public DataAccessLayerClass()
        {

        }
        
        /// <summary>
        /// Returns a predicate on the first-name column, the last-name column or both, or an empty
        /// string when both inputs are null or empty. Each supplied value is escaped with
        /// MySqlHelper.EscapeString and wrapped in % so LIKE matches it anywhere in the column; for
        /// firstName "an" and no lastName the result is p.&lt;first name column&gt; LIKE '%an%'.
        /// </summary>
        private static string GetUserNameQuery(string firstName, string lastName)
        {
            if (!string.IsNullOrEmpty(firstName) && !string.IsNullOrEmpty(lastName))
            {
                firstName = string.Format("%{0}%", MySqlHelper.EscapeString(firstName));
                lastName = string.Format("%{0}%", MySqlHelper.EscapeString(lastName));
                // Format indexes 0 and 1 are the column names and 2 and 3 the wrapped values,
                // joined by AND, so a row must match both names.
                return string.Format("p.{0}  LIKE '{2}' AND p.{1} LIKE '{3}'", UserTable.COLUMN_FIRST_NAME, UserTable.COLUMN_LAST_NAME, firstName, lastName);
            }
            else if (!string.IsNullOrEmpty(firstName) && string.IsNullOrEmpty(lastName))
            {
                firstName = string.Format("%{0}%", MySqlHelper.EscapeString(firstName));
                return string.Format("p.{0}  LIKE '{1}'", UserTable.COLUMN_FIRST_NAME, firstName);
            }
            else if (string.IsNullOrEmpty(firstName) && !string.IsNullOrEmpty(lastName))
            {
                lastName = string.Format("%{0}%", MySqlHelper.EscapeString(lastName));
                return string.Format("p.{0}  LIKE '{1}'", UserTable.COLUMN_LAST_NAME, lastName);
            }
            return string.Empty;
        }

        /// <summary>
        /// Same pattern as the name filter: a non-empty email becomes a substring LIKE on the email
        /// column, otherwise the result is empty.
        /// </summary>
        private static string GetEmailQuery(string email)
        {
            if (!string.IsNullOrEmpty(email))
            {
                email = string.Format("%{0}%", MySqlHelper.EscapeString(email));
                return string.Format("p.{0}  LIKE '{1}'", UserTable.COLUMN_EMAIL, email);
            }
            return string.Empty;
        }

        /// <summary>
        /// UserStatus.All turns the filter off; any other value is compared as its integer value,
        /// so a status whose enum value is 2 gives p.&lt;status column&gt; = 2.
        /// </summary>
        private static string GetStatusQuery(UserStatus status)
        {
            if (status == UserStatus.All)
                return string.Empty;
            var stat = (int)status;
            return string.Format("p.{0}  = {1}", UserTable.COLUMN_STATUS, stat);
        }

        /// <summary>
        /// Only true adds a filter; false shows admins and non-admins alike rather than excluding
        /// admins.
        /// </summary>
        private static string GetAdminsQuery(bool showAdmins)
        {
            return showAdmins ? string.Format("p.{0}  = 1", UserTable.COLUMN_IS_ADMIN) : string.Empty;
        }

        private static string GetExpiredQuery(bool showExpired)
        {
            // Compares against the current UTC time as a quoted yyyy-MM-dd HH:mm:ss literal, the
            // same text layout InsertUser and UpdateUser use when writing expiration dates.
            return showExpired ? string.Format("p.{0} < '{1}'", UserTable.COLUMN_LICENSE_EXPIRATION_DATE, DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss")) : string.Empty;
        }

        /// <summary>
        /// Combines the five helper results in fixed order (name, email, status, expired, admins),
        /// putting AND only between non-empty parts and prefixing WHERE. Example: firstName "Ann",
        /// email "x", status All and showAdmins true give WHERE p.&lt;first&gt; LIKE '%Ann%' AND
        /// p.&lt;email&gt; LIKE '%x%' AND p.&lt;is_admin&gt; = 1. With no filters at all it returns
        /// an empty string, so the SELECT has no WHERE clause.
        /// </summary>
        private static string GetUsersWhere(string firstName, string lastName, string email, UserStatus status, bool showExpired, bool showAdmins)
        {
            var userNameString = GetUserNameQuery(firstName, lastName);
            var emailString = GetEmailQuery(email);
            var statusString = GetStatusQuery(status);
            var expiredString = GetExpiredQuery(showExpired);
            var adminsString = GetAdminsQuery(showAdmins);
            var columnNameString = new StringBuilder();
            // Set once any part has been appended, so each later part knows to add the AND
            // separator first.
            var hasMultipleFields = false;
            if (!string.IsNullOrEmpty(userNameString))
            {
                columnNameString.Append(userNameString);
                hasMultipleFields = true;
            }
            if (!string.IsNullOrEmpty(emailString))
            {
                if (hasMultipleFields)
                {
                    columnNameString.Append(" AND ");
                }
                columnNameString.Append(emailString);
                hasMultipleFields = true;
            }
            if (!string.IsNullOrEmpty(statusString))
            {
                if (hasMultipleFields)
                {
                    columnNameString.Append(" AND ");
                }
                columnNameString.Append(statusString);
                hasMultipleFields = true;
            }
            if (!string.IsNullOrEmpty(expiredString))
            {
                if (hasMultipleFields)
                {
                    columnNameString.Append(" AND ");
                }
                columnNameString.Append(expiredString);
                hasMultipleFields = true;
            }
            if (!string.IsNullOrEmpty(adminsString))
            {
                if (hasMultipleFields)
                {
                    columnNameString.Append(" AND ");
                }
                // The last part leaves the flag unchanged because nothing is appended after it.
                columnNameString.Append(adminsString);
            }
            var where = columnNameString.ToString();
            return string.IsNullOrEmpty(where) ? string.Empty : string.Format("WHERE {0}", where);
        }

        /// <summary>
        /// Runs the filtered search and returns the filled DataSet. On error 1054 it retries once
        /// with a fixed list of eleven columns that leaves out code_disk, keeping the same WHERE
        /// clause. Any other MySQL error, and any error raised by the retry, reaches the caller.
        /// </summary>
        public static DataSet SearchUsers(string firstName, string lastName, string email, UserStatus status, bool showExpired, bool showAdmins)
        {
            DataSet ds = null;
            try
            {
                ds = new DataSet();
                var strQuery = string.Format("SELECT {0} From {1} As p {2}", UserTable.SelectString, UserTable.TableName, GetUsersWhere(firstName, lastName, email, status, showExpired, showAdmins));
                // Fill opens and closes the adapter's own connection, so no explicit connection
                // handling is needed here.
                using (var da = new MySqlDataAdapter(strQuery, dbConnectionString))
                {
                    da.Fill(ds);
                }
            }
            catch (MySqlException mex)
            {
                if (mex.Number == 1054) // Unknown column (code_disk) - migration not applied yet; use legacy column list
                {
                    Logger.Log("code_disk column not present yet - falling back to legacy column list for Users search.");
                    // A new DataSet, so the retry starts from an empty result.
                    ds = new DataSet();
                    var legacyColumns = UserTable.COLUMN_ID + ","
                                      + UserTable.COLUMN_FIRST_NAME + ","
                                      + UserTable.COLUMN_LAST_NAME + ","
                                      + UserTable.COLUMN_EMAIL + ","
                                      + UserTable.COLUMN_PHONE + ","
                                      + UserTable.COLUMN_ADDRESS + ","
                                      + UserTable.COLUMN_CODE + ","
                                      + UserTable.COLUMN_STATUS + ","
                                      + UserTable.COLUMN_LICENSE_EXPIRATION_DATE + ","
                                      + UserTable.COLUMN_IS_ADMIN + ","
                                      + UserTable.COLUMN_DATE_CREATED;
                    var strQueryLegacy = string.Format("SELECT {0} From {1} As p {2}", legacyColumns, UserTable.TableName, GetUsersWhere(firstName, lastName, email, status, showExpired, showAdmins));
                    using (var da = new MySqlDataAdapter(strQueryLegacy, dbConnectionString))
                    {
                        da.Fill(ds);
                    }
                }
                else
                {
                    throw;
                }
            }
            catch
            {
                throw;
            }
            return ds;
        }
        /// <summary>
        /// Returns every row whose code column equals the value, bound as a parameter; a null code
        /// is sent as an empty string. The result may hold zero, one or several rows.
        /// </summary>
        public static DataSet GetUserbyCode(string code)
        {
            DataSet ds = null;
            try
            {
                ds = new DataSet();
                var strQuery = string.Format("SELECT {0} From {1} WHERE {2} = @code", UserTable.SelectString, UserTable.TableName, UserTable.COLUMN_CODE);
                using (var da = new MySqlDataAdapter(strQuery, dbConnectionString))
                {
                    da.SelectCommand.Parameters.AddWithValue("@code", code ?? string.Empty);
                    da.Fill(ds);
                }
            }
            catch
            {
                throw;
            }
            return ds;
        }

        /// <summary>
        /// Dual-ID lookup: matches a user by either their BIOS-based
        /// <c>code</c> or their disk-serial-based <c>code_disk</c>. If code_disk column doesn't
        /// exist yet (migration not applied), falls back to legacy single-code lookup.
        /// </summary>
        public static DataSet GetUserByCodeOrDisk(string biosCode, string diskCode)
        {
            DataSet ds = null;
            try
            {
                ds = new DataSet();
                // One query covers both identifiers, so a row matches when either its code or its
                // code_disk agrees; callers receive every such row and have to choose one.
                var strQuery = string.Format("SELECT {0} From {1} WHERE {2} = @bios OR {3} = @disk",
                    UserTable.SelectString, UserTable.TableName, UserTable.COLUMN_CODE, UserTable.COLUMN_CODE_DISK);
                using (var da = new MySqlDataAdapter(strQuery, dbConnectionString))
                {
                    da.SelectCommand.Parameters.AddWithValue("@bios", biosCode ?? string.Empty);
                    da.SelectCommand.Parameters.AddWithValue("@disk", diskCode ?? string.Empty);
                    da.Fill(ds);
                }
            }
            catch (MySqlException mex)
            {
                if (mex.Number == 1054) // Unknown column (code_disk) - migration not applied yet
                {
                    // Legacy path: lookup by BIOS code only, matches the old behavior
                    Logger.Log("code_disk column not present yet - falling back to BIOS-only login lookup.");
                    // The fallback does not use diskCode, and exceptions it raises are not caught
                    // here.
                    ds = GetUserbyCode(biosCode);
                }
                else
                {
                    throw;
                }
            }
            catch
            {
                throw;
            }
            return ds;
        }

        /// <summary>
        /// The id is an int, so it is formatted straight into the SQL text rather than bound as a
        /// parameter.
        /// </summary>
        public static DataSet GetUserbyId(int id)
        {
            DataSet ds = null;
            try
            {
                ds = new DataSet();
                var strQuery = string.Format("SELECT {0} From {1} WHERE {2} = {3}", UserTable.SelectString, UserTable.TableName, UserTable.COLUMN_ID, id);
                using (var da = new MySqlDataAdapter(strQuery, dbConnectionString))
                {
                    da.Fill(ds);
                }
            }
            catch
            {
                throw;
            }
            return ds;
        }

        /// <summary>
        /// Overwrites the code column of the row with the given id. Unlike UpdateUserDiskCode, a
        /// null code is passed through as it is. An id that matches no row changes nothing and
        /// raises no error.
        /// </summary>
        public static void UpdateUserCode(int id, string code)
        {
            try
            {
                var strQuery = string.Format("UPDATE `{0}` SET `{1}` = @code WHERE `{2}` = @id;",
                    UserTable.TableName, UserTable.COLUMN_CODE, UserTable.COLUMN_ID);
                // The using block disposes the connection even when ExecuteNonQuery throws; the
                // explicit Close only runs on the success path.
                using (var connection = new MySqlConnection(dbConnectionString))
                {
                    var command = new MySqlCommand(strQuery, connection);
                    command.Parameters.AddWithValue("@code", code);
                    command.Parameters.AddWithValue("@id", id);
                    connection.Open();
                    command.ExecuteNonQuery();
                    connection.Close();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Shared by all callers for the life of the process. It becomes true only after a
        /// successful ALTER or error 1060, so any other failure leaves it false and the next call
        /// tries the ALTER again.
        /// </summary>
        private static bool _codeDiskColumnEnsured = false;

        /// <summary>
        /// Idempotent self-migration: attempts to ADD code_disk column. If it already exists,
        /// error 1060 is treated as success. Skipped once the column is known to exist.
        /// </summary>
        public static void EnsureCodeDiskColumn()
        {
            if (_codeDiskColumnEnsured) return;
            // Exceptions from opening the connection or running the ALTER are logged and
            // swallowed, not thrown to the caller.
            try
            {
                using (var connection = new MySqlConnection(dbConnectionString))
                {
                    connection.Open();
                    // Table and column names are written as literals here, while the other queries
                    // take them from UserTable; the new column is a nullable VARCHAR(255) placed
                    // after code.
                    var cmd = new MySqlCommand("ALTER TABLE `users` ADD COLUMN `code_disk` VARCHAR(255) DEFAULT NULL AFTER `code`;", connection);
                    cmd.ExecuteNonQuery();
                    Logger.Log("Self-migration: code_disk column created successfully.");
                }
                _codeDiskColumnEnsured = true;
            }
            catch (MySqlException mex)
            {
                if (mex.Number == 1060) { _codeDiskColumnEnsured = true; Logger.Log("Self-migration: code_disk column already exists."); }
                else Logger.Log("Self-migration: EnsureCodeDiskColumn failed - " + mex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log("Self-migration: EnsureCodeDiskColumn failed - " + ex.Message);
            }
        }

        /// <summary>
        /// Sets the code_disk column for a user. If the column doesn't exist (migration
        /// not applied), silently skips the update so the caller can still proceed via
        /// BIOS code match.
        /// </summary>
        public static void UpdateUserDiskCode(int id, string diskCode)
        {
            try
            {
                var strQuery = string.Format("UPDATE `{0}` SET `{1}` = @disk WHERE `{2}` = @id;",
                    UserTable.TableName, UserTable.COLUMN_CODE_DISK, UserTable.COLUMN_ID);
                using (var connection = new MySqlConnection(dbConnectionString))
                {
                    var command = new MySqlCommand(strQuery, connection);
                    // A null diskCode is stored as an empty string rather than NULL.
                    command.Parameters.AddWithValue("@disk", diskCode ?? string.Empty);
                    command.Parameters.AddWithValue("@id", id);
                    connection.Open();
                    command.ExecuteNonQuery();
                    connection.Close();
                }
            }
            catch (MySqlException mex)
            {
                if (mex.Number == 1054) // Unknown column (code_disk)
                {
                    Logger.Log("code_disk column not present yet - skipping disk fingerprint write.");
                }
                else
                {
                    throw;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Runs the given text exactly as passed, as one non-query statement with no parameters;
        /// any failure reaches the caller.
        /// </summary>
        public static void ExecuteQuery(string query)
        {
            try
            {
                using (var connection = new MySqlConnection(dbConnectionString))
                {
                    var command = new MySqlCommand(query, connection);
                    connection.Open();
                    command.ExecuteNonQuery();
                    connection.Close();
                }
            }
            catch
            {
                throw;
            }
        }
       
        /// <summary>
        /// Adds a user row with every value bound as a parameter. code_disk is not set, the
        /// creation time is the current UTC time, status is stored as its integer value and isadmin
        /// as 0 or 1.
        /// </summary>
        public static void InsertUser(string firsname, string lastname, string email, string phone, string address, string code, UserStatus status, DateTime licenseExpDate, bool isadmin)
        {
            try
            {
                // Placeholders {1} to {10} and the VALUES list are matched by position, so
                // reordering one without the other writes values into the wrong columns; {9} is
                // the creation date and {10} the admin flag.
                var strQuery = string.Format(@"INSERT INTO `{0}`
                                                        (`{1}`, `{2}`, `{3}`, `{4}`, `{5}`, `{6}`, `{7}`, `{8}`, `{9}`, `{10}`)
                                                        VALUES
                                                        (@firstname, @lastname, @email, @phone, @address, @code, @status, @licexp, @datecreated, @isadmin);",
                                            UserTable.TableName, UserTable.COLUMN_FIRST_NAME, UserTable.COLUMN_LAST_NAME, UserTable.COLUMN_EMAIL,
                                            UserTable.COLUMN_PHONE, UserTable.COLUMN_ADDRESS, UserTable.COLUMN_CODE, UserTable.COLUMN_STATUS,
                                            UserTable.COLUMN_LICENSE_EXPIRATION_DATE, UserTable.COLUMN_DATE_CREATED, UserTable.COLUMN_IS_ADMIN);
                using (var connection = new MySqlConnection(dbConnectionString))
                {
                    var command = new MySqlCommand(strQuery, connection);
                    command.Parameters.AddWithValue("@firstname", firsname);
                    command.Parameters.AddWithValue("@lastname", lastname);
                    command.Parameters.AddWithValue("@email", email);
                    command.Parameters.AddWithValue("@phone", phone);
                    command.Parameters.AddWithValue("@address", address);
                    command.Parameters.AddWithValue("@code", code);
                    command.Parameters.AddWithValue("@status", (int)status);
                    // The expiration date is formatted from the DateTime as passed, without any
                    // time-zone conversion.
                    command.Parameters.AddWithValue("@licexp", licenseExpDate.ToString("yyyy-MM-dd HH:mm:ss"));
                    command.Parameters.AddWithValue("@datecreated", DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss"));
                    command.Parameters.AddWithValue("@isadmin", Convert.ToInt32(isadmin));
                    connection.Open();
                    command.ExecuteNonQuery();
                    connection.Close();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Rewrites the editable fields of the row with the given id; code, code_disk and the
        /// creation date keep their stored values.
        /// </summary>
        public static void UpdateUser(int id, string firsname, string lastname, string email, string phone, string address, UserStatus status, DateTime licenseExpDate, bool isadmin)
        {
            try
            {
                // The WHERE clause names the id column literally instead of through
                // UserTable.COLUMN_ID.
                var strQuery = string.Format(@"UPDATE `{0}`
                    SET `{1}` = @firstname, `{2}` = @lastname, `{3}` = @email,
                        `{4}` = @phone, `{5}` = @address, `{6}` = @status,
                        `{7}` = @licexp, `{8}` = @isadmin
                    WHERE id = @id;",
                    UserTable.TableName, UserTable.COLUMN_FIRST_NAME, UserTable.COLUMN_LAST_NAME, UserTable.COLUMN_EMAIL,
                    UserTable.COLUMN_PHONE, UserTable.COLUMN_ADDRESS, UserTable.COLUMN_STATUS,
                    UserTable.COLUMN_LICENSE_EXPIRATION_DATE, UserTable.COLUMN_IS_ADMIN);
                using (var connection = new MySqlConnection(dbConnectionString))
                {
                    var command = new MySqlCommand(strQuery, connection);
                    command.Parameters.AddWithValue("@firstname", firsname);
                    command.Parameters.AddWithValue("@lastname", lastname);
                    command.Parameters.AddWithValue("@email", email);
                    command.Parameters.AddWithValue("@phone", phone);
                    command.Parameters.AddWithValue("@address", address);
                    command.Parameters.AddWithValue("@status", (int)status);
                    command.Parameters.AddWithValue("@licexp", licenseExpDate.ToString("yyyy-MM-dd HH:mm:ss"));
                    command.Parameters.AddWithValue("@isadmin", Convert.ToInt32(isadmin));
                    command.Parameters.AddWithValue("@id", id);
                    connection.Open();
                    command.ExecuteNonQuery();
                    connection.Close();
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Removes the row with the given id, bound as a parameter; an id with no row deletes
        /// nothing and raises no error.
        /// </summary>
        public static void DeleteUser(int id)
        {
            try
            {
                var strQuery = string.Format("DELETE FROM `{0}` WHERE {1} = @id;", UserTable.TableName, UserTable.COLUMN_ID);
                using (var connection = new MySqlConnection(dbConnectionString))
                {
                    var command = new MySqlCommand(strQuery, connection);
                    command.Parameters.AddWithValue("@id", id);
                    connection.Open();
                    command.ExecuteNonQuery();
                    connection.Close();
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
