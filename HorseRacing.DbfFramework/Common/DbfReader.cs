/*
 * Reads a dBASE-style .dbf file into a DataTable. It marshals the fixed header from the file's
 * first bytes. It then reads 32-byte field descriptors until it reaches the byte 13 terminator.
 * One pass over the first record builds a typed column for each descriptor. The record loop then
 * decodes every undeleted record field by field, by type. Any exception is logged and swallowed,
 * so the caller receives whatever columns and rows were built before the failure.
 */
using HorseRacing.Common.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

namespace HorseRacing.DbfFramework.Common
{
    public class DbfReader
    {
        /// <summary>
        /// Pack = 1 removes padding, so the struct is exactly 32 bytes:
        /// 1+1+1+1+4+2+2+2+1+1+4+8+1+1+2. Marshal.SizeOf therefore reads the whole header in one
        /// block.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct DBFHeader
        {
            public byte version;
            public byte updateYear;
            public byte updateMonth;
            public byte updateDay;
            public int numRecords;
            public short headerLen;
            public short recordLen;
            public short reserved1;
            public byte incompleteTrans;
            public byte encryptionFlag;
            public int reserved2;
            public long reserved3;
            public byte MDX;
            public byte language;
            public short reserved4;
        }

        /// <summary>
        /// With the default ANSI marshalling, the 11-character name and the char type take one byte
        /// per character. That makes 11+1+4+1+1+2+1+2+1+7+1 = 32 bytes, one descriptor entry.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct FieldDescriptor
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string fieldName;
            public char fieldType;
            public int address;
            public byte fieldLen;
            public byte count;
            public short reserved1;
            public byte workArea;
            public short reserved2;
            public byte flag;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] reserved3;
            public byte indexFlag;
        }

        /// <summary>
        /// A missing file returns a table with no columns and no rows.
        /// </summary>
        public static DataTable DataSetGet(string dbfFile)
        {
            DataTable dt = new DataTable();
            if (!File.Exists(dbfFile))
            {
                return dt;
            }
            BinaryReader binaryReader = null;
            try
            {
                //Open up the DBF for reading
                binaryReader = new BinaryReader(File.OpenRead(dbfFile));

                // Figure out how many fields there are
                //Read in the first 32 byte as when we already know that it's a DBF sheader
                byte[] buffer = binaryReader.ReadBytes(Marshal.SizeOf(typeof(DBFHeader)));

                //Marshal the bytes to the DBF Header Structure
                GCHandle handle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
                // The buffer is pinned so its address stays fixed while PtrToStructure copies the
                // bytes into the struct. The handle is freed right after the copy so the buffer
                // can be collected.
                DBFHeader header = (DBFHeader)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(DBFHeader));
                handle.Free();
                List<FieldDescriptor> fields = new List<FieldDescriptor>();

                // Descriptors follow the header back to back. The loop stops when the next byte is
                // 13, the carriage return that ends the descriptor list.
                while (13 != binaryReader.PeekChar())
                {

                    //Read in the first 32 byte as when we already know that it's a DBF sheader
                    buffer = binaryReader.ReadBytes(Marshal.SizeOf(typeof(FieldDescriptor)));

                    //Marshal the bytes to the DBF Header Structure
                    handle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
                    fields.Add((FieldDescriptor)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(FieldDescriptor)));
                    handle.Free();
                }

                //Seek to the first record
                binaryReader.BaseStream.Seek(header.headerLen + 1, SeekOrigin.Begin);

                //Read one record
                buffer = binaryReader.ReadBytes(header.recordLen);


                // The first record is read from headerLen + 1, which skips its deletion flag. This
                // pass only steps through field widths while the columns are created. Column types
                // come from fieldType alone.
                BinaryReader recordReader = new BinaryReader(new MemoryStream(buffer));

                string sValue;
                //1 Create all columns
                DataColumn column = null;
                // There is one column per descriptor, in file order. The record loop relies on
                // this, because its column index i advances in step with the descriptor index j.
                for (int i = 0; i < fields.Count; i++)
                {
                    sValue = System.Text.Encoding.ASCII.GetString(recordReader.ReadBytes(fields[i].fieldLen));

                    //Get the Field Type and set the value
                    switch (fields[i].fieldType)
                    {
                        case 'N':
                            // Declared decimal although the record loop may store a long. DataRow
                            // converts the value to the column type.
                            column = new DataColumn(fields[i].fieldName, typeof(decimal));
                            break;
                        case 'C':
                            column = new DataColumn(fields[i].fieldName, typeof(string));
                            break;
                        case 'T':
                            column = new DataColumn(fields[i].fieldName, typeof(DateTime));
                            break;
                        case 'D':
                            column = new DataColumn(fields[i].fieldName, typeof(DateTime));
                            break;
                        case 'L':
                            column = new DataColumn(fields[i].fieldName, typeof(bool));
                            break;
                        case 'F':
                            column = new DataColumn(fields[i].fieldName, typeof(double));
                            break;
                        default:
                            // Other types (integer, memo, ...) get a string column left DBNull.
                            column = new DataColumn(fields[i].fieldName, typeof(string));
                            break;
                    }
                    // A repeated field name throws here. The catch below logs it and returns the
                    // table with only the columns added so far.
                    dt.Columns.Add(column);
                }

                //Seek to the first record
                binaryReader.BaseStream.Seek(header.headerLen, SeekOrigin.Begin);

                //Loop through the records
                int index = 0;
                byte byteInt;
                string year, month, day;
                long days;
                long ticks;
                DataRow row;
                // The loop reads numRecords records of recordLen bytes each, starting at
                // headerLen. Each record begins with a one-byte flag. For example, numRecords 3
                // visits index 0, 1 and 2. A record flagged '*' still uses up its bytes and its
                // index but adds no row. A count of 0 reads nothing.
                while (index <= header.numRecords - 1)
                {

                    //Read one record
                    buffer = binaryReader.ReadBytes(header.recordLen);

                    //Initiate a BinaryReader on a MemoryStream of the Record bytes
                    recordReader = new BinaryReader(new MemoryStream(buffer));

                    //See if the record flaged as deleted.
                    if (recordReader.ReadChar() == '*')
                    {
                        //Record was deleted, read the next record index
                        index++;
                        continue;
                    }

                    //2 Create record, fill the value and add to output dataset
                    int i = 0;
                    row = dt.NewRow();
                    // Fields are read one after another from recordReader, so the number of bytes
                    // each case reads decides where the next field begins.
                    for (int j = 0; j < fields.Count; j++)
                    {
                        //Get the Field Type and set the value
                        switch (fields[j].fieldType)
                        {
                            case 'N':
                                sValue = System.Text.Encoding.ASCII.GetString(recordReader.ReadBytes(fields[j].fieldLen));
                                // A blank or non-numeric N field becomes 0, not DBNull. A value
                                // containing '.' is parsed as decimal, anything else as long.
                                if (IsNumber(sValue))
                                {
                                    if (sValue.IndexOf(".") > -1)
                                    {
                                        row[i] = decimal.Parse(sValue, CultureInfo.InvariantCulture);
                                    }
                                    else
                                    {
                                        row[i] = long.Parse(sValue);
                                    }
                                }
                                else
                                {
                                    row[i] = 0;
                                }
                                break;
                            case 'C':
                                int len = fields[j].fieldLen;
                                // A field named "COMMENT" is read as 300 bytes, whatever its
                                // fieldLen says.
                                if (fields[j].fieldName == "COMMENT")
                                {
                                    len = 300;
                                }
                                // ASCII decoding keeps the trailing padding spaces, because
                                // nothing trims them. Bytes above 127 decode as '?'.
                                row[i] = System.Text.Encoding.ASCII.GetString(recordReader.ReadBytes(len));
                                break;
                            case 'D':
                                // The D field is four ASCII digits of year, then two of month,
                                // then two of day, 8 bytes in all.
                                year = System.Text.Encoding.ASCII.GetString(recordReader.ReadBytes(4));
                                month = System.Text.Encoding.ASCII.GetString(recordReader.ReadBytes(2));
                                day = System.Text.Encoding.ASCII.GetString(recordReader.ReadBytes(2));
                                // The cell starts as DBNull so a blank or non-numeric date stays
                                // null. An out-of-range value such as month 13 makes the DateTime
                                // constructor throw. That exception is logged, and the cell keeps
                                // DBNull.
                                row[i] = DBNull.Value;
                                try
                                {
                                    if (IsNumber(year) && IsNumber(month) && IsNumber(day))
                                    {
                                        row[i] = new DateTime(int.Parse(year), int.Parse(month), int.Parse(day));
                                    }
                                }
                                catch (Exception dateEx)
                                {
                                    Logger.Log(dateEx);
                                }
                                break;
                            case 'T':
                                // The T field is two Int32 values: a Julian day number, then
                                // milliseconds since midnight. One millisecond is 10,000 ticks, so
                                // 3,600,000 ms becomes 36,000,000,000 ticks, which is one hour. A blank
                                // field (day number 0) stays DBNull.
                                days = recordReader.ReadInt32();
                                ticks = recordReader.ReadInt32() * 10000L;
                                row[i] = days == 0 ? (object)DBNull.Value : JulianToDateTime(days).AddTicks(ticks);
                                break;
                            case 'L':
                                byteInt = recordReader.ReadByte();
                                // 'T', 't', 'Y' or 'y' gives true. Any other byte gives false.
                                if ("TtYy".IndexOf(Convert.ToChar(byteInt)) > -1)
                                {
                                    row[i] = true;
                                }
                                else
                                {
                                    row[i] = false;
                                }
                                break;
                            case 'F':
                                // As with N, a blank or non-numeric F field stores zero rather
                                // than DBNull. The float 0f is converted to the column's double
                                // type.
                                sValue = System.Text.Encoding.ASCII.GetString(recordReader.ReadBytes(fields[j].fieldLen));
                                if (IsNumber(sValue))
                                {
                                    row[i] = double.Parse(sValue, CultureInfo.InvariantCulture);
                                }
                                else
                                {
                                    row[i] = 0f;
                                }
                                break;
                            default:
                                // Bytes of unhandled types are still consumed so that later fields
                                // stay aligned. The cell is left DBNull.
                                recordReader.ReadBytes(fields[j].fieldLen);
                                break;
                        }
                        i++;
                    }
                    // Each record gets a fresh reader over its own buffer, so a misread field
                    // cannot shift the start of the next record. The outer reader is positioned by
                    // recordLen alone.
                    recordReader.Close();

                    dt.Rows.Add(row);

                    index++;
                }
            }
            catch (Exception ex)
            {
                // A malformed header, a truncated file or a failed parse ends the whole read at
                // this point. Rows already added are kept in the returned table.
                Logger.Log(ex);
            }
            finally
            {
                // The finally block closes the file whether or not reading failed.
                if (binaryReader != null)
                {
                    binaryReader.Close();
                }
            }
            return dt;
        }
        /// <summary>
        /// Returns false for null, empty or whitespace-only input. Otherwise it parses the trimmed
        /// text as a decimal with NumberStyles.Any and the invariant culture. So " 12.50 " gives
        /// true, "abc" gives false, and a blank padded field such as "     " gives false.
        /// </summary>
        public static bool IsNumber(string s)
        {
            if (string.IsNullOrEmpty(s)) return false;
            s = s.Trim();
            if (s.Length == 0) return false;
            decimal ig;
            return decimal.TryParse(s, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out ig);
        }
        /// <summary>
        /// Converts a Julian day number to a calendar date using only integer-valued arithmetic.
        /// The result carries no time of day; the T case adds the milliseconds afterwards.
        /// </summary>
        private static DateTime JulianToDateTime(long lJDN)
        {
            double p = Convert.ToDouble(lJDN);
            // n counts 400-year cycles of 146097 days, and i counts years through 1461-day
            // four-year cycles. q is a month index stepped by 2447/80, about 30.6 days. s4 is 1
            // for the last two months of the cycle, which moves them to January and February of
            // the next year.
            double s1 = p + 68569;
            double n = Math.Floor(4 * s1 / 146097);
            double s2 = s1 - Math.Floor(((146097 * n) + 3) / 4);
            double i = Math.Floor(4000 * (s2 + 1) / 1461001);
            double s3 = s2 - Math.Floor(1461 * i / 4) + 31;
            double q = Math.Floor(80 * s3 / 2447);
            double d = s3 - Math.Floor(2447 * q / 80);
            double s4 = Math.Floor(q / 11);
            double m = q + 2 - (12 * s4);
            double y = (100 * (n - 49)) + i + s4;
            return new DateTime(Convert.ToInt32(y), Convert.ToInt32(m), Convert.ToInt32(d));
        }
    }
}
