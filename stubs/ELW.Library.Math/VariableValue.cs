// Stands in for the ELW.Library.Math library. This is a stub written from its callers
// (ConsensisHelper), not the original source.
namespace ELW.Library.Math
{
    /// <summary>
    /// The value bound to one named variable of an expression while it is calculated.
    /// </summary>
    public class VariableValue
    {
        public VariableValue(double value, string name)
        {
            Value = value;
            Name = name;
        }

        public double Value { get; }

        public string Name { get; }
    }
}
