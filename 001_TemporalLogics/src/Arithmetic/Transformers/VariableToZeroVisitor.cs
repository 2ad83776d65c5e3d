/*
 * Substitutes the integer constant 0 for every reference to one named variable, e.g. x*y+x with x
 * gives 0*y+0, and the result is not simplified further.
 */
namespace ZetaModelChecker.TemporalLogics.Arithmetic.Transformers
{
	using ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree;
	using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;

	public class VariableToZeroVisitor : VariableManipulatorVisitor
	{
		private readonly string variableName;

		public VariableToZeroVisitor(string variableName)
		{
			this.variableName = variableName;
		}

		public override Expression Visit(VariableReference expression)
		{
			if (expression.Name == variableName)
			{
				// A new constant node is made for each occurrence.
				return new ConstantIntegerValue(0);
			}

			return expression;
		}

		public static Expression SetVariableToZero(Expression expression, string variableName)
		{
			return expression.Accept(new VariableToZeroVisitor(variableName));
		}
	}
}
