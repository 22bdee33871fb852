/*
 * Named numeric entry; RankHelper creates these with Value 0 for each parameter's range.
 */
using System;
using System.Xml.Serialization;

namespace HorseRacing.BusinessEntities.Formula
{
    [XmlRoot("Rank", IsNullable = true)]
    [Serializable]
    public class Rank
    {
        [XmlElement("Name")]
        public string Name { get; set; }

        [XmlElement("Value")]
        public double Value { get; set; }
    }
}
