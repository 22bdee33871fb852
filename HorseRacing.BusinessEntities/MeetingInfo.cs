/*
 * Groups the races held at one track on one date. It offers two text forms of the date and a short
 * list of the races that are not filtered out. The constructor starts Races as an empty list.
 */
using HorseRacing.Common.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace HorseRacing.BusinessEntities;

public class MeetingInfo : BaseEntity
{
    public List<RaceInfo> _races;

    public MeetingInfo()
    {
        Races = new List<RaceInfo>();
    }

    public long Ticks
    {
        get
        {
            return RaceDate.Ticks;
        }
    }

    public DateTime RaceDate { get; set; }

    public string TrackCode { get; set; }

    public string Track { get; set; }

    public int AmountOfRaces { get; set; }

    public string Location { get; set; }

    public string DisplayValue
    {
        get
        {
            // DayOfWeek.ToString returns the English enum name in every culture, so the last part
            // is, for example, "Sat"; the month and day are passed through
            // NumberHelper.FillNumber.
            return $"{RaceDate.Year} {NumberHelper.FillNumber(RaceDate.Month)} {NumberHelper.FillNumber(RaceDate.Day)} {RaceDate.DayOfWeek.ToString().Substring(0, 3)}";
        }
    }

    public string FormattedDate => RaceDate.ToString("ddd dd MMM yyyy");

    public List<RaceInfo> Races { get; set; }

    public List<ShortRaceInfo> GetShortMeetingInfo(long ticks)
    {
        // Races with Filtered set are skipped. Each item carries the meeting's Id and Track, not
        // the race's, along with the race's Time text, its parsed DateTime and its number. Races
        // must not be null.
        return Races.Where(item => !item.Filtered).Select(item =>
        {
            return new ShortRaceInfo
            {
                Id = Id,
                Jump = item.Time,
                Time = item.DateTime,
                Track = Track,
                RN = item.RaceNumber
            };
        }).ToList();
    }
}
