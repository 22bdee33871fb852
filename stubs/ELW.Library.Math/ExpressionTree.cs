// Stands in for the ELW.Library.Math library. This is a stub written from its callers
// (ConsensisHelper), not the original source.
namespace ELW.Library.Math
{
    /// <summary>
    /// A parsed expression: the root of a tree of numbers, variables and binary operators.
    /// </summary>
    public class ExpressionTree
    {
        public ExpressionTree(ExpressionNode root)
        {
            Root = root;
        }

        public ExpressionNode Root { get; }
    }

    /// <summary>Base class of the tree nodes.</summary>
    public abstract class ExpressionNode
    {
    }

    /// <summary>A numeric literal.</summary>
    public sealed class NumberNode : ExpressionNode
    {
        public NumberNode(double value)
        {
            Value = value;
        }

        public double Value { get; }
    }

    /// <summary>A variable, looked up by name when the expression is calculated.</summary>
    public sealed class VariableNode : ExpressionNode
    {
        public VariableNode(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    /// <summary>One of + - * / applied to two operands.</summary>
    public sealed class BinaryNode : ExpressionNode
    {
        public BinaryNode(char operation, ExpressionNode left, ExpressionNode right)
        {
            Operation = operation;
            Left = left;
            Right = right;
        }

        /// <summary>'+', '-', '*' or '/'.</summary>
        public char Operation { get; }

        public ExpressionNode Left { get; }

        public ExpressionNode Right { get; }
    }
}
