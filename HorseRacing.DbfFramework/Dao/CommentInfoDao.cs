/*
 * Loads horse comments from a DBF file into CommentInfo objects. A failure, such as a missing or
 * unreadable file, is logged and gives an empty list.
 */
using System;
using System.Collections.Generic;
using HorseRacing.BusinessEntities.Comment;
using HorseRacing.Common.Helpers;
using HorseRacing.DbfFramework.Common;
using HorseRacing.DbfFramework.Converter;

namespace HorseRacing.DbfFramework.Dao
{
    public static class CommentInfoDao
    {
        public static List<CommentInfo> GetComments(string path)
        {
            try
            {
                return CommentInfoConverter.Convert(DbfReader.DataSetGet(path));
            }
            catch (Exception e)
            {
                Logger.Log(e);
                return new List<CommentInfo>();
            }
        }
    }
}
