/*
 * XML-persisted filter choices: boolean flags for regions, track conditions and meeting types,
 * plus integer From/To bounds for starters and distance. Each XML element carries the property's
 * own name, so renaming a property keeps the stored format only while its XmlElement name stays
 * the same.
 */
using System;
using System.Xml.Serialization;

namespace HorseRacing.BusinessEntities.Filter
{
    [XmlRoot("FilterSettings", IsNullable = true)]
    [Serializable]
    public class FilterSettings
    {
        [XmlElement("Australia")]
        public bool Australia { get; set; }

        [XmlElement("NZ")]
        public bool NZ { get; set; }

        [XmlElement("HK")]
        public bool HK { get; set; }

        [XmlElement("Singapore")]
        public bool Singapore { get; set; }

        /// <summary>
        /// The class does not relate From and To values to each other, and unset bounds are 0.
        /// </summary>
        [XmlElement("StartersFrom")]
        public int StartersFrom { get; set; }

        [XmlElement("StartersTo")]
        public int StartersTo { get; set; }

        [XmlElement("DistanceFrom")]
        public int DistanceFrom { get; set; }

        [XmlElement("DistanceTo")]
        public int DistanceTo { get; set; }

        /// <summary>
        /// There is one flag per condition, and all of them start false.
        /// </summary>
        [XmlElement("TrackConditionFast")]
        public bool TrackConditionFast { get; set; }

        [XmlElement("TrackConditionGood")]
        public bool TrackConditionGood { get; set; }

        [XmlElement("TrackConditionDead")]
        public bool TrackConditionDead { get; set; }

        [XmlElement("TrackConditionSlow")]
        public bool TrackConditionSlow { get; set; }

        [XmlElement("TrackConditionHeavy")]
        public bool TrackConditionHeavy { get; set; }

        [XmlElement("TrackConditionFirm")]
        public bool TrackConditionFirm { get; set; }

        [XmlElement("TrackConditionSoft")]
        public bool TrackConditionSoft { get; set; }

        [XmlElement("MeetingTypeTab")]
        public bool MeetingTypeTab { get; set; }

        [XmlElement("MeetingTypeNonTab")]
        public bool MeetingTypeNonTab { get; set; }

    }
}
