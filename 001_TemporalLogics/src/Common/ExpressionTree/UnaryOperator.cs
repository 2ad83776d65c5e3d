/*
 * The base for one-operand nodes. It holds the operand, rebuilds itself around a new one through
 * NewInstance, asks the operand about variables and prints the symbol directly before it. Two
 * nodes are equal only when their runtime types match and their operands are equal. The hash mixes
 * the node name with the operand's hash.
 */
using System;
using ZetaModelChecker.TemporalLogics.Common.Transformers;

namespace ZetaModelChecker.TemporalLogics.Common.ExpressionTree
{
	public abstract class UnaryOperator : Expression
	{
		protected UnaryOperator(Expression operand)
		{
			Operand = operand;
		}

		public Expression Operand { get; private set; }
		public abstract String DefaultSymbol { get; }

		public abstract UnaryOperator NewInstance(Expression operand);

		public override TResult Accept<TResult>(IExpressionVisitor<TResult> visitor)
		{
			return visitor.Visit(this);
		}

		public override bool ContainsVariable(String variableName) { return Operand.ContainsVariable(variableName); }

		public override bool Equals(Object obj)
		{
			if (obj == null) return false;
			if (ReferenceEquals(this, obj)) return true;
			if (obj.GetType() != GetType()) return false;
			return Operand.Equals(((UnaryOperator)obj).Operand);
		}

		public override Int32 GetHashCode() { return (Name.GetHashCode() * 397) ^ Operand.GetHashCode(); }

		public override String ToString() { return DefaultSymbol + Operand; }
	}
}
