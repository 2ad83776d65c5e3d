/*
 * Base visitor with fallback overloads for four general node categories. Arithmetic nodes fall
 * back to these when the visitor does not implement IArithmeticVisitor.
 */
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;

namespace ZetaModelChecker.TemporalLogics.Common.Transformers
{
	public interface IExpressionVisitor<TResult>
	{
		TResult Visit(AtomicProposition expression);
		TResult Visit(Expression expression);
		TResult Visit(UnaryOperator expression);
		TResult Visit(BinaryOperator expression);
	}
}
