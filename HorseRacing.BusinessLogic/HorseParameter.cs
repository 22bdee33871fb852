/*
 * Pairs a double value with a FormulaParameter.
 */
using HorseRacing.BusinessEntities.Formula;

namespace HorseRacing.BusinessLogic
{
    public class HorseParameter
    {
        public double Value { get; set; }
        public FormulaParameter Parameter { get; set; }
    }
}
