/*
 * Holds a meeting's weather and track details as text and derives a lookup Key from
 * MeetingDetails.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace HorseRacing.BusinessEntities.WeatherInfo
{
    public class WeatherInfo
    {
        public string MeetingDetails { get; set; }
        /// <summary>
        /// Splits on single spaces, takes the second word as a dd-MMM date and joins the rest as
        /// the track, giving date ticks followed by the lower-cased track with a trailing space: "X
        /// 12-Mar Rose Hill" gives the ticks of 12 March then "rose hill ". Two words or fewer, or
        /// an unparseable date, give an empty string; a null MeetingDetails throws.
        /// </summary>
        public string Key
        {
            get
            {
                var words = MeetingDetails.Split(' ');
                if (words.Count() > 2)
                {
                    var dateStr = words[1];
                    var builder = new StringBuilder();
                    for (var i = 2; i < words.Count(); i ++)
                    {
                        builder.AppendFormat("{0} ", words[i]);
                    }
                    var trackName = builder.ToString();
                    DateTime result;
                    if(DateTime.TryParseExact(dateStr, "dd-MMM", CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
                    {
                        return string.Format("{0}{1}", result.Ticks, trackName.ToLower());
                    }

                }
                return string.Empty;
            } 
        }
        public String TrackType { get; set; }
        public String TrackCondition { get; set; }
        public String Penetrometer { get; set; }
        public String WeatherForecast { get; set; }
        public String Rail { get; set; }
        public String Irrigation { get; set; }
        public String Rainfall { get; set; }
        public String Comment { get; set; }
    }
}
