/*
 * Represents an application user and fills it from one DataRow of the users table. UserTable holds
 * the table and column names, and LoadUserData reads each column by those names, so a query built
 * from SelectString yields a row it can load. FullName and ExpirationDate are computed from the
 * loaded fields for display.
 */
using System;
using System.Data;

namespace HorseRacing.BusinessEntities
{
    public class User
    {
        public int ID { get; set; }
        public String FirstName { get; set; }
        public String LastName { get; set; }
        public String Email { get; set; }
        public String Phone { get; set; }
        public String Address { get; set; }
        public UserStatus Status { get; set; }
        public DateTime LicenceExpDate { get; set; }
        public DateTime DateCreated { get; set; }
        public string FullName { get { return string.Format("{0} {1}", FirstName, LastName); } }
        /// <summary>
        /// Renders LicenceExpDate as 24-hour year-month-day text with seconds.
        /// </summary>
        public string ExpirationDate { get { return LicenceExpDate.ToString("yyyy-MM-dd HH:mm:ss");}}
        public bool IsAdmin { get; set; }

        public string MachineCode { get; set; }
        public string MachineCodeDisk { get; set; }

        /// <summary>
        /// IsAdmin would already default to false; the constructor only makes that explicit.
        /// </summary>
        public User()
        {
            IsAdmin = false;
        }

        /// <summary>
        /// Copies every column of the row into the properties; a null row leaves the object
        /// unchanged. A required column missing from the row makes the indexer throw
        /// ArgumentException, DBNull in a numeric, date or boolean column makes Convert throw
        /// InvalidCastException, and DBNull in a string column becomes an empty string.
        /// </summary>
        public void LoadUserData(DataRow userDetails)
        {
            if (userDetails == null)
                return;

            ID = Convert.ToInt32(userDetails[UserTable.COLUMN_ID]);
            FirstName = Convert.ToString(userDetails[UserTable.COLUMN_FIRST_NAME]);
            LastName = Convert.ToString(userDetails[UserTable.COLUMN_LAST_NAME]);
            Email = Convert.ToString(userDetails[UserTable.COLUMN_EMAIL]);
            Phone = Convert.ToString(userDetails[UserTable.COLUMN_PHONE]);
            Address = Convert.ToString(userDetails[UserTable.COLUMN_ADDRESS]);
            // The stored integer is cast straight to UserStatus, so a number with no matching
            // member is kept as that raw value.
            Status = (UserStatus)Convert.ToInt32(userDetails[UserTable.COLUMN_STATUS]);
            LicenceExpDate = Convert.ToDateTime(userDetails[UserTable.COLUMN_LICENSE_EXPIRATION_DATE]);
            DateCreated = Convert.ToDateTime(userDetails[UserTable.COLUMN_DATE_CREATED]);
            IsAdmin = Convert.ToBoolean(userDetails[UserTable.COLUMN_IS_ADMIN]);
            // The two machine code columns are optional: a column absent from the row's table or
            // holding DBNull gives an empty string, so queries that omit them still load.
            MachineCode = userDetails.Table.Columns.Contains(UserTable.COLUMN_CODE) && userDetails[UserTable.COLUMN_CODE] != DBNull.Value ? Convert.ToString(userDetails[UserTable.COLUMN_CODE]) : string.Empty;
            MachineCodeDisk = userDetails.Table.Columns.Contains(UserTable.COLUMN_CODE_DISK) && userDetails[UserTable.COLUMN_CODE_DISK] != DBNull.Value ? Convert.ToString(userDetails[UserTable.COLUMN_CODE_DISK]) : string.Empty;
        }
    }

    /// <summary>
    /// Names of the users table and its columns, shared by LoadUserData and any query built against
    /// them.
    /// </summary>
    public class UserTable
    {
        public static readonly string TableName = "users";
        public static readonly string COLUMN_ID = "id";
        public static readonly string COLUMN_FIRST_NAME = "firstname";
        public static readonly string COLUMN_LAST_NAME = "lastname";
        public static readonly string COLUMN_EMAIL = "email";
        public static readonly string COLUMN_PHONE = "phone";
        public static readonly string COLUMN_ADDRESS = "full_address";
        public static readonly string COLUMN_CODE = "code";
        public static readonly string COLUMN_CODE_DISK = "code_disk";
        public static readonly string COLUMN_STATUS = "status";
        public static readonly string COLUMN_LICENSE_EXPIRATION_DATE = "license_expiration_date";
        public static readonly string COLUMN_IS_ADMIN = "isadmin";
        public static readonly string COLUMN_DATE_CREATED = "date_created";
        /// <summary>
        /// Comma-separated list of all twelve columns for a SELECT clause; it includes code and
        /// code_disk, which LoadUserData treats as optional.
        /// </summary>
        public static readonly string SelectString = COLUMN_ID + "," + COLUMN_FIRST_NAME + "," +
                                                     COLUMN_LAST_NAME + "," + COLUMN_EMAIL + "," + COLUMN_PHONE + "," +
                                                     COLUMN_ADDRESS + "," + COLUMN_CODE + "," + COLUMN_CODE_DISK + "," + COLUMN_STATUS + "," +
                                                     COLUMN_LICENSE_EXPIRATION_DATE + "," + COLUMN_IS_ADMIN + "," +
                                                     COLUMN_DATE_CREATED;
    }
}
