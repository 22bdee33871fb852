/*
 * Two comment records: CommentInfo ties a comment to a date, track and horse, and RaceCommentInfo
 * ties one to a track code, race and tab number.
 */
using System;

namespace HorseRacing.BusinessEntities.Comment
{
    public class CommentInfo : BaseEntity
    {
        public DateTime Date { get; set; }

        public string Track { get; set; }

        public string Horse { get; set; }

        public string Comment { get; set; }
    }

    public class RaceCommentInfo : BaseEntity
    {
        public string TrackCode { get; set; }

        public int RaceNumber { get; set; }

        public int TabNumber { get; set; }

        public int HCP { get; set; }

        public DateTime DOB { get; set; }

        /// <summary>
        /// Formats DOB under the current culture as abbreviated weekday, two-digit day, abbreviated
        /// month and four-digit year.
        /// </summary>
        public string DOBDisplay
        {
            get { return DOB.ToString("ddd dd MMM yyyy"); }
        }

        public string Comment { get; set; }
    }
}
