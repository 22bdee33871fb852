using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace HorseRacing.Common.Helpers
{
    /// <summary>
    /// This machine's fingerprints. Without WMI, the disk code is read from the system's machine
    /// id and the BIOS code from its DMI product id, each falling back to the machine name.
    /// </summary>
    public static class FingerPrint
    {
        public static string Value()
        {
            return Hash("DISK" + ReadFirst("/etc/machine-id", "/var/lib/dbus/machine-id"));
        }

        public static string ValueLegacy()
        {
            return Hash("BIOS" + ReadFirst("/sys/class/dmi/id/product_uuid", "/sys/class/dmi/id/board_serial"));
        }

        private static string ReadFirst(params string[] files)
        {
            foreach (var file in files)
            {
                try
                {
                    if (File.Exists(file)) return File.ReadAllText(file).Trim();
                }
                catch (Exception)
                {
                    // An unreadable file is skipped.
                }
            }
            return Environment.MachineName;
        }

        /// <summary>
        /// The first 16 bytes of the text's SHA-256 in four groups, such as "0A1B-...".
        /// </summary>
        private static string Hash(string text)
        {
            using (var sha = SHA256.Create())
            {
                var hex = string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(text)).Take(16).Select(b => b.ToString("X2")));
                return string.Join("-", Enumerable.Range(0, 4).Select(i => hex.Substring(i * 8, 8)));
            }
        }
    }
}
