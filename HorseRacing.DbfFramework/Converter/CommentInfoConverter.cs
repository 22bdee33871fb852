/*
 * Maps a DataTable of horse comments into CommentInfo objects. Each comment is identified by
 * meeting date (MDATE), track and horse, with the text in the COMMENT column.
 */
using System.Collections.Generic;
using System.Data;
using HorseRacing.BusinessEntities.Comment;
using HorseRacing.Common.Helpers;
using HorseRacing.DbfFramework.Common;

namespace HorseRacing.DbfFramework.Converter
{
    public static class CommentInfoConverter
    {
        public static List<CommentInfo> Convert(DataTable table)
        {
            // Date, track and horse together identify which runner a comment belongs to.
            return EntityMapper.Convert<CommentInfo>(table, row => new CommentInfo
            {
                Date = row.GetDateTime("MDATE"),
                Track = row.GetString("TRACK"),
                Horse = row.GetString("HORSE"),
                Comment = row.GetString("COMMENT")
            });
        }
    }
}
