/*
 * Fixed ranks for arithmetic nodes, rising from variables (100) through add/subtract (110),
 * multiply/divide (120), power (130), functions (140) and constants (150) to negation (160).
 */
namespace ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree
{
	public static class PrecedenceConstants
	{
		public static readonly int VariablePrecedence = 100;
		public static readonly int AddPrecedence = 110;
		/// <summary>
		/// Defined from AddPrecedence, so the two ranks always stay equal.
		/// </summary>
		public static readonly int SubtractPrecedence = AddPrecedence;
		public static readonly int MultiplyPrecedence = 120;
		public static readonly int DividePrecedence = MultiplyPrecedence;
		public static readonly int PowerPrecedence = 130;
		public static readonly int FunctionPrecedence = 140;
		public static readonly int ConstantValuePrecedence = 150;
		public static readonly int NegatePrecedence = 160;
	}
}
