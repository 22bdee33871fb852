/*
 * Finds the user registered for the current machine by its disk and BIOS fingerprints and caches
 * that user in a static field after the first match. GetLoggedUser first makes sure the code_disk
 * column exists, then looks up a row by either code. When the stored disk code differs from the
 * current one, it writes the new one. It then loads the first matching row into a User.
 * DryRunMigration turns that write into a log line and adds further diagnostic log lines, but
 * EnsureCodeDiskColumn still runs and can alter the table.
 */
using HorseRacing.BusinessEntities;
using HorseRacing.Common.Helpers;
using System;

namespace HorseRacing.BusinessLogic
{
    public class LoggedUser
    {
        /// <summary>
        /// Defaults to false; it is read on every uncached call to GetLoggedUser.
        /// </summary>
        public static bool DryRunMigration;

        /// <summary>
        /// Set only when a row matches, so on a machine with no matching user every call returns
        /// null and repeats the whole lookup.
        /// </summary>
        private static User authenticatedUser { get; set; }

        public static User GetLoggedUser()
        {
            if (authenticatedUser == null)
            {
                // Ensure code_disk column exists (self-migrate on first call).
                DataAccessLayerClass.EnsureCodeDiskColumn();

                var diskCode = FingerPrint.Value();                              // disk-serial fingerprint
                var legacyCode = FingerPrint.ValueLegacy();                      // legacy BIOS fingerprint

                // The BIOS code is compared with the code column and the disk code with code_disk;
                // if several rows match, only the first one is used.
                var ds = DataAccessLayerClass.GetUserByCodeOrDisk(legacyCode, diskCode);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    var userRow = ds.Tables[0].Rows[0];
                    var userId = Convert.ToInt32(userRow[UserTable.COLUMN_ID]);
                    var userName = Convert.ToString(userRow[UserTable.COLUMN_FIRST_NAME]) + " " + Convert.ToString(userRow[UserTable.COLUMN_LAST_NAME]);

                    // Auto-migrate: if code_disk is missing or mismatched,
                    // write the disk code now. In DryRunMigration mode, no DB change is made and
                    // the intended write is logged instead.
                    var existingDisk = (userRow.Table.Columns.Contains(UserTable.COLUMN_CODE_DISK) && userRow[UserTable.COLUMN_CODE_DISK] != DBNull.Value)
                        ? Convert.ToString(userRow[UserTable.COLUMN_CODE_DISK]) : string.Empty;
                    // True whenever the stored disk code differs from the current one, including
                    // when code_disk is NULL or absent from the result. For example, a user found
                    // by BIOS code whose code_disk is NULL gets the current disk code written.
                    var bypassedBySerial = !string.Equals(existingDisk, diskCode, StringComparison.Ordinal);

                    if (bypassedBySerial)
                    {
                        if (DryRunMigration)
                        {
                            Logger.Log($"[DRY RUN] Would set code_disk for user '{userName}' (ID {userId}) to disk code '{diskCode}' (current code_disk='{existingDisk}', bios code='{legacyCode}'). NO DATABASE WRITE PERFORMED.");
                        }
                        else
                        {
                            try
                            {
                                // Errors are logged and swallowed, so a failed write does not stop
                                // the login.
                                DataAccessLayerClass.UpdateUserDiskCode(userId, diskCode);
                                Logger.Log($"Set code_disk for user '{userName}' (ID {userId}) to disk fingerprint.");
                            }
                            catch (Exception ex) { Logger.Log(ex); }
                        }
                    }
                    else if (DryRunMigration)
                    {
                        Logger.Log($"[DRY RUN] User '{userName}' (ID {userId}) already has matching code_disk. Logged in via dual-ID (bios='{legacyCode}', disk='{diskCode}').");
                    }

                    // The user is built from the row read before any write, so its code_disk value
                    // is the old one.
                    authenticatedUser = new User();
                    authenticatedUser.LoadUserData(userRow);
                }
                else
                {
                    if (DryRunMigration)
                    {
                        Logger.Log("[DRY RUN] No match found for disk code '" + diskCode + "' or legacy BIOS code '" + legacyCode + "'. User would see Registration Form.");
                    }
                }
            }
            return authenticatedUser;
        }
    }
}
