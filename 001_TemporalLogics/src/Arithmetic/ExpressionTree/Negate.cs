/*
 * Unary arithmetic minus node whose default symbol is "-" and whose rank, 160, is the highest in
 * PrecedenceConstants. Accept sends arithmetic visitors to the typed Visit(Negate) overload; any
 * other visitor receives the node through its UnaryOperator overload.
 */
using System;
using ZetaModelChecker.TemporalLogics.Arithmetic.Transformers;
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Common.Transformers;

namespace ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree
{
	public sealed class Negate : UnaryOperator
	{
		public Negate(Expression operand)
			: base(operand)
		{
		}

		public override String Name { get { return "Negate"; } }
		public override Int32 Precedence { get { return PrecedenceConstants.NegatePrecedence; } }
		public override String DefaultSymbol { get { return "-"; } }

		public override UnaryOperator NewInstance(Expression operand)
		{
			return new Negate(operand);
		}

		public TResult Accept<TResult>(IArithmeticVisitor<TResult> visitor)
		{
			return visitor.Visit(this);
		}

		public override TResult Accept<TResult>(IExpressionVisitor<TResult> visitor)
		{
			// Without this check, an arithmetic visitor reached through the base interface would
			// land in its generic UnaryOperator overload instead of Visit(Negate).
			var arithmeticVisitor = visitor as IArithmeticVisitor<TResult>;
			if (arithmeticVisitor != null) return Accept(arithmeticVisitor);

			return visitor.Visit(this);
		}
	}
}
