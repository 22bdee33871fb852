// Stands in for the ELW.Library.Math library. This is a stub written from its callers
// (ConsensisHelper), not the original source.
using System;
using System.Globalization;

namespace ELW.Library.Math
{
    /// <summary>
    /// Recursive-descent parser for the expressions Formula.CreateFormula builds, such as
    /// "A*2+B-C": names, numbers (invariant culture), and + - * / with * and / binding tighter
    /// than + and -, all left-associative. Blanks between tokens are skipped.
    /// </summary>
    public class ExpressionParser
    {
        public ExpressionTree Parse(string expression)
        {
            if (expression == null)
                throw new ArgumentNullException(nameof(expression));

            var state = new State(expression);
            var root = ParseSum(state);
            state.SkipBlanks();
            if (!state.AtEnd)
                throw state.Error("unexpected character '" + state.Current + "'");
            return new ExpressionTree(root);
        }

        // sum := product (('+' | '-') product)*
        private static ExpressionNode ParseSum(State state)
        {
            var left = ParseProduct(state);
            while (true)
            {
                state.SkipBlanks();
                if (state.AtEnd || (state.Current != '+' && state.Current != '-'))
                    return left;
                var operation = state.Current;
                state.Position++;
                left = new BinaryNode(operation, left, ParseProduct(state));
            }
        }

        // product := operand (('*' | '/') operand)*
        private static ExpressionNode ParseProduct(State state)
        {
            var left = ParseOperand(state);
            while (true)
            {
                state.SkipBlanks();
                if (state.AtEnd || (state.Current != '*' && state.Current != '/'))
                    return left;
                var operation = state.Current;
                state.Position++;
                left = new BinaryNode(operation, left, ParseOperand(state));
            }
        }

        // operand := number | name
        private static ExpressionNode ParseOperand(State state)
        {
            state.SkipBlanks();
            if (state.AtEnd)
                throw state.Error("a number or a name was expected");

            var c = state.Current;
            if (char.IsDigit(c) || c == '.')
                return ParseNumber(state);
            if (char.IsLetter(c) || c == '_')
                return ParseName(state);
            throw state.Error("unexpected character '" + c + "'");
        }

        // number := digits ['.' digits] [('e' | 'E') ['+' | '-'] digits]
        // The exponent part covers what double.ToString gives for very small or large values.
        private static ExpressionNode ParseNumber(State state)
        {
            var start = state.Position;
            state.SkipDigits();
            if (!state.AtEnd && state.Current == '.')
            {
                state.Position++;
                state.SkipDigits();
            }
            if (!state.AtEnd && (state.Current == 'e' || state.Current == 'E'))
            {
                state.Position++;
                if (!state.AtEnd && (state.Current == '+' || state.Current == '-'))
                    state.Position++;
                state.SkipDigits();
            }

            var text = state.Text.Substring(start, state.Position - start);
            double value;
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                throw new FormatException("Invalid number '" + text + "' at position " + start + " in expression \"" + state.Text + "\".");
            return new NumberNode(value);
        }

        // name := (letter | '_') (letter | digit | '_')*
        private static ExpressionNode ParseName(State state)
        {
            var start = state.Position;
            while (!state.AtEnd && (char.IsLetterOrDigit(state.Current) || state.Current == '_'))
                state.Position++;
            return new VariableNode(state.Text.Substring(start, state.Position - start));
        }

        private sealed class State
        {
            public State(string text)
            {
                Text = text;
            }

            public string Text { get; }

            public int Position { get; set; }

            public bool AtEnd => Position >= Text.Length;

            public char Current => Text[Position];

            public void SkipBlanks()
            {
                while (!AtEnd && char.IsWhiteSpace(Current))
                    Position++;
            }

            public void SkipDigits()
            {
                while (!AtEnd && char.IsDigit(Current))
                    Position++;
            }

            public FormatException Error(string message)
            {
                return new FormatException("Cannot parse expression \"" + Text + "\" at position " + Position + ": " + message + ".");
            }
        }
    }
}
