// Stands in for the ELW.Library.Math library. This is a stub written from its callers
// (ConsensisHelper), not the original source.
using System;
using System.Collections.Generic;

namespace ELW.Library.Math
{
    /// <summary>
    /// Calculates a compiled expression. Each variable takes the value of the first entry in the
    /// list with the same name (ordinal comparison); a variable with no entry is an error.
    /// Division follows double arithmetic, so dividing by zero gives infinity or NaN.
    /// </summary>
    public class ExpressionCalculator
    {
        public double Calculate(CompiledExpression compiled, List<VariableValue> variables)
        {
            if (compiled == null)
                throw new ArgumentNullException(nameof(compiled));

            var stack = new Stack<double>();
            foreach (var item in compiled.Items)
            {
                switch (item.Kind)
                {
                    case CompiledItemKind.Number:
                        stack.Push(item.Number);
                        break;
                    case CompiledItemKind.Variable:
                        stack.Push(Lookup(item.VariableName, variables));
                        break;
                    case CompiledItemKind.Operation:
                        var right = stack.Pop();
                        var left = stack.Pop();
                        stack.Push(Apply(item.Operation, left, right));
                        break;
                }
            }

            if (stack.Count != 1)
                throw new InvalidOperationException("The compiled expression is malformed.");
            return stack.Pop();
        }

        private static double Lookup(string name, List<VariableValue> variables)
        {
            if (variables != null)
            {
                foreach (var variable in variables)
                {
                    if (variable != null && string.Equals(variable.Name, name, StringComparison.Ordinal))
                        return variable.Value;
                }
            }
            throw new ArgumentException("No value was given for variable '" + name + "'.", nameof(variables));
        }

        private static double Apply(char operation, double left, double right)
        {
            switch (operation)
            {
                case '+': return left + right;
                case '-': return left - right;
                case '*': return left * right;
                case '/': return left / right;
                default: throw new InvalidOperationException("Unknown operation '" + operation + "'.");
            }
        }
    }
}
