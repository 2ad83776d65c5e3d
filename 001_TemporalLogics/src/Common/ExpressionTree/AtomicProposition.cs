/*
 * The base for leaf propositions that report whether and how they negate. Their rank of 200 tops
 * every shown operator, and visitors always receive the AtomicProposition overload.
 */
using System;
using ZetaModelChecker.TemporalLogics.Common.Transformers;

namespace ZetaModelChecker.TemporalLogics.Common.ExpressionTree
{
	public abstract class AtomicProposition : Expression
	{
		public abstract bool SupportsNegation { get; }

		public abstract Expression Negate();

		public override Int32 Precedence { get { return 200; } }

		public override TResult Accept<TResult>(IExpressionVisitor<TResult> visitor)
		{
			return visitor.Visit(this);
		}
	}
}
