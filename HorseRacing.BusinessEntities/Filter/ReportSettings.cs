/*
 * XML-persisted set of on/off switches, each stored under an element named like its property. All
 * flags default to false, so a new instance has every switch off, and elements missing from a
 * stored document also leave their flags false when deserialized.
 */
using System;
using System.Xml.Serialization;

namespace HorseRacing.BusinessEntities.Filter
{
    [XmlRoot("ReportSettings", IsNullable = true)]
    [Serializable]
    public class ReportSettings
    {
        /// <summary>
        /// Changing an XmlElement name here makes older documents leave that flag false, because
        /// their element no longer matches.
        /// </summary>
        [XmlElement("API")]
        public bool API { get; set; }

        [XmlElement("FirstLS")]
        public bool FirstLS { get; set; }

        [XmlElement("SecondLS")]
        public bool SecondLS { get; set; }

        [XmlElement("ThirdLS")]
        public bool ThirdLS { get; set; }

        [XmlElement("Peak")]
        public bool Peak { get; set; }

        [XmlElement("Base")]
        public bool Base { get; set; }

        [XmlElement("BRT")]
        public bool BRT { get; set; }

        [XmlElement("PRT")]
        public bool PRT { get; set; }

        [XmlElement("RLEN")]
        public bool RLEN { get; set; }

        [XmlElement("HCP")]
        public bool HCP { get; set; }

        [XmlElement("AAPD")]
        public bool AAPD { get; set; }

        [XmlElement("AAPW")]
        public bool AAPW { get; set; }

        [XmlElement("Win")]
        public bool Win { get; set; }

        [XmlElement("PLC")]
        public bool PLC { get; set; }

        [XmlElement("CIS")]
        public bool CIS { get; set; }

        [XmlElement("PKR")]
        public bool PKR { get; set; }

        [XmlElement("LSR")]
        public bool LSR { get; set; }

        [XmlElement("RP")]
        public bool RP { get; set; }

        [XmlElement("PRSPR")]
        public bool PRSPR { get; set; }

        [XmlElement("CR")]
        public bool CR { get; set; }

        [XmlElement("CRPlus")]
        public bool CRPlus { get; set; }

        [XmlElement("MR")]
        public bool MR { get; set; }

        [XmlElement("MRStar")]
        public bool MRStar { get; set; }

        [XmlElement("MRPlus")]
        public bool MRPlus { get; set; }
    }
}
