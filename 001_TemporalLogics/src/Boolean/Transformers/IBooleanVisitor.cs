/*
 * Visitor for boolean connectives that adds overloads for negation, and, or, xor, implication and
 * equivalence to the generic expression visitor. Its type parameter is named ResultType and is
 * unrelated to the compiler's ResultType enum.
 */
using ZetaModelChecker.TemporalLogics.Boolean.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Common.Transformers;

namespace ZetaModelChecker.TemporalLogics.Boolean.Transformers
{
	public interface IBooleanVisitor<ResultType> : IExpressionVisitor<ResultType>
	{
		ResultType Visit(Negation expression);
		ResultType Visit(And expression);
		ResultType Visit(Or expression);
		ResultType Visit(Xor expression);
		ResultType Visit(Implication expression);
		ResultType Visit(Equivalence expression);
	}
}
