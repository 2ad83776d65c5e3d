/*
 * Binary exponentiation node with default symbol "^" and rank 130, above multiply/divide (120) and
 * below functions, constants and negation. Accept dispatches like the other arithmetic nodes:
 * arithmetic visitors get Visit(Power), and others get Visit(BinaryOperator).
 */
using System;
using ZetaModelChecker.TemporalLogics.Arithmetic.Transformers;
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Common.Transformers;

namespace ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree
{
	public sealed class Power : BinaryOperator
	{
		public Power(Expression leftOperand, Expression rightOperand)
			: base(leftOperand, rightOperand)
		{
		}

		public override String Name { get { return "Power"; } }
		public override Int32 Precedence { get { return PrecedenceConstants.PowerPrecedence; } }
		public override String DefaultSymbol { get { return "^"; } }

		public override BinaryOperator NewInstance(Expression leftOperand, Expression rightOperand)
		{
			return new Power(leftOperand, rightOperand);
		}

		public TResult Accept<TResult>(IArithmeticVisitor<TResult> visitor)
		{
			return visitor.Visit(this);
		}

		public override TResult Accept<TResult>(IExpressionVisitor<TResult> visitor)
		{
			var arithmeticVisitor = visitor as IArithmeticVisitor<TResult>;
			if (arithmeticVisitor != null) return Accept(arithmeticVisitor);

			return visitor.Visit(this);
		}

		/// <summary>
		/// Operand order matters for powers (2^3 = 8 but 3^2 = 9), so equality goes through the
		/// base NonCommutativeEquals helper.
		/// </summary>
		protected override bool Equals(BinaryOperator other)
		{
			return NonCommutativeEquals(other);
		}

		/// <summary>
		/// Paired with the same non-commutative helper so that equal nodes hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return NonCommutativeHashCode();
		}
	}
}
