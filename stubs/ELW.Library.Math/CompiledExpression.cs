// Stands in for the ELW.Library.Math library. This is a stub written from its callers
// (ConsensisHelper), not the original source.
using System.Collections.Generic;

namespace ELW.Library.Math
{
    /// <summary>
    /// An expression in postfix order, ready to be calculated with a stack.
    /// </summary>
    public class CompiledExpression
    {
        public CompiledExpression(IList<CompiledItem> items)
        {
            Items = new List<CompiledItem>(items).AsReadOnly();
        }

        public IList<CompiledItem> Items { get; }
    }

    public enum CompiledItemKind
    {
        Number,
        Variable,
        Operation
    }

    /// <summary>
    /// One postfix step: push a number, push a variable's value, or apply an operator to the
    /// top two values.
    /// </summary>
    public sealed class CompiledItem
    {
        public CompiledItem(CompiledItemKind kind, double number, string variableName, char operation)
        {
            Kind = kind;
            Number = number;
            VariableName = variableName;
            Operation = operation;
        }

        public CompiledItemKind Kind { get; }

        public double Number { get; }

        public string VariableName { get; }

        public char Operation { get; }
    }
}
