/*
 * Visitor for LTL formulas that inherits the boolean connective and generic expression overloads.
 * It adds next, future, globally, until and release, so a single implementation can handle every
 * one of these node kinds.
 */
using ZetaModelChecker.TemporalLogics.Boolean.Transformers;
using ZetaModelChecker.TemporalLogics.Common.Transformers;
using ZetaModelChecker.TemporalLogics.LTL.ExpressionTree;

namespace ZetaModelChecker.TemporalLogics.LTL.Transformers
{
	public interface ILtlVisitor<TResult> : IBooleanVisitor<TResult>, IExpressionVisitor<TResult>
	{
		TResult Visit(Next expression);
		TResult Visit(Future expression);
		TResult Visit(Globally expression);
		TResult Visit(Until expression);
		TResult Visit(Release expression);
	}
}
