// Stands in for the ELW.Library.Math library. This is a stub written from its callers
// (ConsensisHelper), not the original source.
using System;
using System.Collections.Generic;

namespace ELW.Library.Math
{
    /// <summary>
    /// Turns a parsed tree into a postfix list, so it can be calculated many times cheaply.
    /// </summary>
    public class ExpressionCompiler
    {
        public CompiledExpression Compile(ExpressionTree tree)
        {
            if (tree == null)
                throw new ArgumentNullException(nameof(tree));

            var items = new List<CompiledItem>();
            Emit(tree.Root, items);
            return new CompiledExpression(items);
        }

        private static void Emit(ExpressionNode node, List<CompiledItem> items)
        {
            switch (node)
            {
                case NumberNode number:
                    items.Add(new CompiledItem(CompiledItemKind.Number, number.Value, null, '\0'));
                    break;
                case VariableNode variable:
                    items.Add(new CompiledItem(CompiledItemKind.Variable, 0, variable.Name, '\0'));
                    break;
                case BinaryNode binary:
                    Emit(binary.Left, items);
                    Emit(binary.Right, items);
                    items.Add(new CompiledItem(CompiledItemKind.Operation, 0, null, binary.Operation));
                    break;
                default:
                    throw new ArgumentException("Unknown expression node " + (node == null ? "null" : node.GetType().Name) + ".");
            }
        }
    }
}
