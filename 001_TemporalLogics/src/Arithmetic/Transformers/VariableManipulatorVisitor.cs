/*
 * Serves as the base for visitors that rewrite variable references while copying the rest of an
 * arithmetic tree in the same shape. Each operator visit first rewrites its operands recursively,
 * then builds a fresh node of the same kind from the results, so the input tree is left unchanged.
 * Constants are returned as the same instances. Subclasses supply only the VariableReference case,
 * and node kinds not overridden here fall to the base class's handling.
 */
namespace ZetaModelChecker.TemporalLogics.Arithmetic.Transformers
{
	using System.Linq;

	using ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree;
	using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;
	using ZetaModelChecker.TemporalLogics.Grammars;

	public abstract class VariableManipulatorVisitor : ErrorBaseArithmeticVisitor<Expression>
	{
		/// <summary>
		/// Declared abstract again so that every subclass must decide what happens to a variable.
		/// </summary>
		public abstract override Expression Visit(VariableReference expression);

		public override Expression Visit(Add expression)
		{
			// The left operand is visited before the right, so a stateful subclass meets variables
			// from left to right.
			return expression.NewInstance( expression.LeftOperand.Accept(this), expression.RightOperand.Accept(this));
		}

		public override Expression Visit(Subtract expression)
		{
			return expression.NewInstance(expression.LeftOperand.Accept(this), expression.RightOperand.Accept(this));
		}

		public override Expression Visit(Multiply expression)
		{
			return expression.NewInstance(expression.LeftOperand.Accept(this), expression.RightOperand.Accept(this));
		}

		public override Expression Visit(Divide expression)
		{
			return expression.NewInstance(expression.LeftOperand.Accept(this), expression.RightOperand.Accept(this));
		}

		public override Expression Visit(IntegerDivide expression)
		{
			return expression.NewInstance(expression.LeftOperand.Accept(this), expression.RightOperand.Accept(this));
		}

		public override Expression Visit(Power expression)
		{
			return expression.NewInstance(expression.LeftOperand.Accept(this), expression.RightOperand.Accept(this));
		}

		public override Expression Visit(Function expression)
		{
			// Parameters are rewritten in order and copied into a new array, so a function with no
			// parameters gets an empty one.
			return expression.NewInstance(expression.Parameters.Select(p => p.Accept(this)).ToArray());
		}

		public override Expression Visit(ConstantIntegerValue expression)
		{
			return expression;
		}

		public override Expression Visit(ConstantDoubleValue expression)
		{
			return expression;
		}

		public override Expression Visit(ConstantEulersNumber expression)
		{
			return expression;
		}

		public override Expression Visit(ConstantBigNumberValue expression)
		{
			return expression;
		}

		public override Expression Visit(Negate expression)
		{
			return expression.NewInstance(expression.Operand.Accept(this));
		}
	}
}
