/*
 * XML-serializable formula built from an ordered list of parameters. Name and Expression are
 * derived on every read: Name comes from Number, so 3 gives "CNS3", and Expression comes from
 * Parameters via CreateFormula. Expression's setter discards its input, so a deserialized
 * expression text never survives and is always rebuilt from Parameters.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace HorseRacing.BusinessEntities.Formula
{
    [XmlRoot("Formula", IsNullable = true)]
    [Serializable]
    public class Formula
    {
        [XmlElement("Id")]
        public Guid Id { get; set; }

        [XmlElement("Active")]
        public bool Active { get; set; }

        [XmlElement("Name")]
        public string Name
        {
            get { return String.Format("CNS{0}", Number); }
        }

        [XmlElement("Number")]
        public int Number { get; set; }

        [XmlElement("Mode")]
        public FormulaMode Mode { get; set; }

        /// <summary>
        /// XmlElement on a list makes XmlSerializer write each parameter as its own Parameters
        /// element, with no wrapping element.
        /// </summary>
        [XmlElement("Parameters")]
        public List<FormulaParameter> Parameters { get; set; }

        [XmlElement("Expression")]
        public string Expression
        {
            get { return CreateFormula(); }
            set { }
        }

        /// <summary>
        /// Appends each parameter name, then "*coefficient" when the coefficient is positive, then
        /// the operator stored on that parameter, which joins it to the next one. The last
        /// parameter's operator is never written. For example, A with coefficient 2 and Add,
        /// followed by B with coefficient 0, gives "A*2+B". Parameters must be non-null before
        /// Expression is read.
        /// </summary>
        private string CreateFormula()
        {
            var stringBuilder = new StringBuilder();

            for (var i = 0; i < Parameters.Count; i++)
            {
                stringBuilder.Append(Parameters[i].Name);

                if (Parameters[i].Coefficient > 0)
                {
                    stringBuilder.AppendFormat("*{0}", Parameters[i].Coefficient);
                }

                if (i < Parameters.Count - 1)
                {
                    switch (Parameters[i].OperationType)
                    {
                        case OperationType.Add:
                            stringBuilder.Append("+");
                            break;

                        case OperationType.Sub:
                            stringBuilder.Append("-");
                            break;

                        case OperationType.Mul:
                            stringBuilder.Append("*");
                            break;

                        case OperationType.Div:
                            stringBuilder.Append("/");
                            break;
                    }
                }
            }

            return stringBuilder.ToString();
        }
    }
}
