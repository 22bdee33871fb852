/*
 * One term of a Formula: a name, an optional positive coefficient, the operator joining it to the
 * next term, and its list of Rank entries.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace HorseRacing.BusinessEntities.Formula
{
    [XmlRoot("Parameter", IsNullable = true)]
    [Serializable]
    public class FormulaParameter
    {
        [XmlElement("Name")]
        public string Name { get; set; }

        [XmlElement("OperationType")]
        public OperationType OperationType { get; set; }

        [XmlElement("Coefficient")]
        public double Coefficient { get; set; }

        [XmlElement("Ranks")]
        public List<Rank> Ranks { get; set; }
    }
}
