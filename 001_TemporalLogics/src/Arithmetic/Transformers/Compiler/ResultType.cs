/*
 * Numeric kind of a compiled expression's result: integer (0) or double (1).
 */
namespace ZetaModelChecker.TemporalLogics.Arithmetic.Transformers.Compiler
{
	public enum ResultType
	{
		Integer = 0,
		Double = 1,
	}
}
