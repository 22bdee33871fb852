/*
 * Flat record of one horse's entry in a report: race date and time, track, race and tab number,
 * rating number and name, horse name and dividend.
 */
using System;

namespace HorseRacing.BusinessEntities.Report
{
    public class ReportInfo
    {
        public DateTime RaceDate { get; set; }
        public string Jump { get; set; }
        public DateTime DateTime { get; set; }
        /// <summary>
        /// Formats RaceDate, not the DateTime property, as day/month/year.
        /// </summary>
        public string FormattedDate { get { return RaceDate.ToString("dd/MM/yyyy"); } }
        public String Track { get; set; }
        public int RaceNumber { get; set; }
        public int TabNumber { get; set; }
        public int RatingNumber { get; set; }
        public double Dividend { get; set; }
        public String RatingName { get; set; }
        public String HorseName { get; set; }
    }


}
