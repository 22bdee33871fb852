/*
 * Root container for serialized formulas. The constructor makes Formulas an empty list, so items
 * can be added without a null check.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace HorseRacing.BusinessEntities.Formula
{
    [XmlRoot("Formulas", IsNullable = true)]
    [Serializable]
    public class FormulaCollection
    {
        public FormulaCollection()
        {
            Formulas = new List<Formula>();
        }

        public List<Formula> Formulas { get; set; }
    }
}
