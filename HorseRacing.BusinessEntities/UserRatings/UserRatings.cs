/*
 * Defines the XML shapes for saving a user's rating choices with XmlSerializer. CRRatings wraps a
 * list of CRRating entries, each pairing one race reference (date, track, race number, horse) with
 * a second HorseStates reference of the same form. UserRatings holds ten numbered groups of the
 * same five boolean flags, MyCalc, CR, GAP, GAPDIFF and GAPPROP, one group per number from 1 to
 * 10. Element names are set explicitly and equal the property names, so a property can be renamed
 * without changing the XML, while changing an element name stops existing files from loading that
 * value.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace HorseRacing.BusinessEntities.UserRatings
{
    /// <summary>
    /// Both race references store their date as a long; HorseStatesDateTicks, HorseStatesTrack and
    /// HorseStatesRaceNumber belong together as the second reference and are read as a set.
    /// </summary>
    [Serializable]
    [XmlRoot("CRRating", IsNullable = true)]
    public class CRRating
    {
        [XmlElement("DateTicks")]
        public long DateTicks { get; set; }
        [XmlElement("Track")]
        public string Track { get; set; }
        [XmlElement("HorseName")]
        public string HorseName { get; set; }
        [XmlElement("RaceNumber")]
        public int RaceNumber { get; set; }
        [XmlElement("HorseStatesDateTicks")]
        public long HorseStatesDateTicks { get; set; }
        [XmlElement("HorseStatesTrack")]
        public string HorseStatesTrack { get; set; }
        [XmlElement("HorseStatesRaceNumber")]
        public int HorseStatesRaceNumber { get; set; }
    }

    [Serializable]
    [XmlRoot("CRRatings", IsNullable = true)]
    public class CRRatings
    {
        /// <summary>
        /// Starting with an empty list means a freshly built CRRatings can be added to at once and
        /// serializes with no entries instead of a null collection.
        /// </summary>
        public CRRatings()
        {
            CRRatingList = new List<CRRating>();
        }

        /// <summary>
        /// XmlElement on a list makes XmlSerializer write each CRRating as its own CRRatingList
        /// element directly under the root, with no wrapping collection element.
        /// </summary>
        [XmlElement("CRRatingList")]
        public List<CRRating> CRRatingList { get; set; }
    }
    
    /// <summary>
    /// A flag element absent from the XML leaves that property at its default false, so files
    /// written with fewer flags still load.
    /// </summary>
    [Serializable]
    [XmlRoot("UserRatings", IsNullable = true)]
    public class UserRatings
    {
        #region Fields

        //1
        [XmlElement("MyCalc1")]
        public bool MyCalc1 { get; set; }
        [XmlElement("CR1")]
        public bool CR1 { get; set; }
        [XmlElement("GAP1")]
        public bool GAP1 { get; set; }
        [XmlElement("GAPDIFF1")]
        public bool GAPDIFF1 { get; set; }
        [XmlElement("GAPPROP1")]
        public bool GAPPROP1 { get; set; }

        //2
        [XmlElement("MyCalc2")]
        public bool MyCalc2 { get; set; }
        [XmlElement("CR2")]
        public bool CR2 { get; set; }
        [XmlElement("GAP2")]
        public bool GAP2 { get; set; }
        [XmlElement("GAPDIFF2")]
        public bool GAPDIFF2 { get; set; }
        [XmlElement("GAPPROP2")]
        public bool GAPPROP2 { get; set; }

        //3
        [XmlElement("MyCalc3")]
        public bool MyCalc3 { get; set; }
        [XmlElement("CR3")]
        public bool CR3 { get; set; }
        [XmlElement("GAP3")]
        public bool GAP3 { get; set; }
        [XmlElement("GAPDIFF3")]
        public bool GAPDIFF3 { get; set; }
        [XmlElement("GAPPROP3")]
        public bool GAPPROP3 { get; set; }

        //4
        [XmlElement("MyCalc4")]
        public bool MyCalc4 { get; set; }
        [XmlElement("CR4")]
        public bool CR4 { get; set; }
        [XmlElement("GAP4")]
        public bool GAP4 { get; set; }
        [XmlElement("GAPDIFF4")]
        public bool GAPDIFF4 { get; set; }
        [XmlElement("GAPPROP4")]
        public bool GAPPROP4 { get; set; }

        //5
        [XmlElement("MyCalc5")]
        public bool MyCalc5 { get; set; }
        [XmlElement("CR5")]
        public bool CR5 { get; set; }
        [XmlElement("GAP5")]
        public bool GAP5 { get; set; }
        [XmlElement("GAPDIFF5")]
        public bool GAPDIFF5 { get; set; }
        [XmlElement("GAPPROP5")]
        public bool GAPPROP5 { get; set; }

        //6
        [XmlElement("MyCalc6")]
        public bool MyCalc6 { get; set; }
        [XmlElement("CR6")]
        public bool CR6 { get; set; }
        [XmlElement("GAP6")]
        public bool GAP6 { get; set; }
        [XmlElement("GAPDIFF6")]
        public bool GAPDIFF6 { get; set; }
        [XmlElement("GAPPROP6")]
        public bool GAPPROP6 { get; set; }

        //7
        [XmlElement("MyCalc7")]
        public bool MyCalc7 { get; set; }
        [XmlElement("CR7")]
        public bool CR7 { get; set; }
        [XmlElement("GAP7")]
        public bool GAP7 { get; set; }
        [XmlElement("GAPDIFF7")]
        public bool GAPDIFF7 { get; set; }
        [XmlElement("GAPPROP7")]
        public bool GAPPROP7 { get; set; }

        //8
        [XmlElement("MyCalc8")]
        public bool MyCalc8 { get; set; }
        [XmlElement("CR8")]
        public bool CR8 { get; set; }
        [XmlElement("GAP8")]
        public bool GAP8 { get; set; }
        [XmlElement("GAPDIFF8")]
        public bool GAPDIFF8 { get; set; }
        [XmlElement("GAPPROP8")]
        public bool GAPPROP8 { get; set; }

        //9
        [XmlElement("MyCalc9")]
        public bool MyCalc9 { get; set; }
        [XmlElement("CR9")]
        public bool CR9 { get; set; }
        [XmlElement("GAP9")]
        public bool GAP9 { get; set; }
        [XmlElement("GAPDIFF9")]
        public bool GAPDIFF9 { get; set; }
        [XmlElement("GAPPROP9")]
        public bool GAPPROP9 { get; set; }

        //10
        [XmlElement("MyCalc10")]
        public bool MyCalc10 { get; set; }
        [XmlElement("CR10")]
        public bool CR10 { get; set; }
        [XmlElement("GAP10")]
        public bool GAP10 { get; set; }
        [XmlElement("GAPDIFF10")]
        public bool GAPDIFF10 { get; set; }
        [XmlElement("GAPPROP10")]
        public bool GAPPROP10 { get; set; }

        #endregion
    }
}
