/*
 * The base for two-operand nodes. It stores both operands, lets subclasses rebuild themselves with
 * new ones, searches both sides for a variable and prints itself fully parenthesized, as in "(a &
 * b)". Equality first requires the same runtime type. Order-sensitive subclasses must replace the
 * Equals overload and GetHashCode together, using NonCommutativeEquals and NonCommutativeHashCode,
 * so that equal nodes keep equal hashes.
 */
using System;
using ZetaModelChecker.TemporalLogics.Common.Transformers;

namespace ZetaModelChecker.TemporalLogics.Common.ExpressionTree
{
	public abstract class BinaryOperator : Expression
	{
		protected BinaryOperator(Expression leftOperand, Expression rightOperand)
		{
			LeftOperand = leftOperand;
			RightOperand = rightOperand;
		}

		public Expression LeftOperand { get; private set; }
		public Expression RightOperand { get; private set; }
		public abstract String DefaultSymbol { get; }

		public abstract BinaryOperator NewInstance(Expression leftOperand, Expression rightOperand);

		public override TResult Accept<TResult>(IExpressionVisitor<TResult> visitor)
		{
			return visitor.Visit(this);
		}

		public override bool ContainsVariable(String variableName)
		{
			return LeftOperand.ContainsVariable(variableName) || RightOperand.ContainsVariable(variableName);
		}

		public override bool Equals(Object obj)
		{
			if (obj == null) return false;
			if (ReferenceEquals(this, obj)) return true;
			// The exact type match keeps an And and an Or over the same operands apart, and it
			// also keeps a subclass instance from equalling a base instance.
			if (obj.GetType() != GetType()) return false;
			return Equals((BinaryOperator)obj);
		}

		/// <summary>
		/// Equality that ignores the order of the operands; ordered operators override it with <see cref="NonCommutativeEquals"/>.
		/// </summary>
		protected virtual bool Equals(BinaryOperator other)
		{
			return NonCommutativeEquals(other)
				|| (LeftOperand.Equals(other.RightOperand) && RightOperand.Equals(other.LeftOperand));
		}

		protected bool NonCommutativeEquals(BinaryOperator other)
		{
			return LeftOperand.Equals(other.LeftOperand) && RightOperand.Equals(other.RightOperand);
		}

		public override Int32 GetHashCode()
		{
			// The XOR of the two operand hashes does not depend on their order, so And(a, b) and
			// And(b, a) hash alike, as their equality requires.
			return (Name.GetHashCode() * 397) ^ LeftOperand.GetHashCode() ^ RightOperand.GetHashCode();
		}

		protected Int32 NonCommutativeHashCode()
		{
			return (((Name.GetHashCode() * 397) ^ LeftOperand.GetHashCode()) * 397) ^ RightOperand.GetHashCode();
		}

		public override String ToString() { return "(" + LeftOperand + " " + DefaultSymbol + " " + RightOperand + ")"; }
	}
}
