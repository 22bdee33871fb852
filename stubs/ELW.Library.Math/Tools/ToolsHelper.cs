// Stands in for the ELW.Library.Math library. This is a stub written from its callers
// (ConsensisHelper), not the original source.
namespace ELW.Library.Math.Tools
{
    /// <summary>
    /// Shared instances of the parser, compiler and calculator. None of them keeps state between
    /// calls, so the instances can be used from any thread.
    /// </summary>
    public static class ToolsHelper
    {
        public static ExpressionParser Parser { get; } = new ExpressionParser();

        public static ExpressionCompiler Compiler { get; } = new ExpressionCompiler();

        public static ExpressionCalculator Calculator { get; } = new ExpressionCalculator();
    }
}
