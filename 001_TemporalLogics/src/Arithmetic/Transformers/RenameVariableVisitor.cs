/*
 * Returns a copy of an expression tree in which every variable reference named oldName is renamed
 * to newName, with the base visitor rebuilding the operators around it.
 */
namespace ZetaModelChecker.TemporalLogics.Arithmetic.Transformers
{
	using ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree;
	using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;

	public class RenameVariableVisitor : VariableManipulatorVisitor
	{
		private readonly string oldName;
		private readonly string newName;

		public RenameVariableVisitor(string oldName, string newName)
		{
			this.oldName = oldName;
			this.newName = newName;
		}

		public override Expression Visit(VariableReference expression)
		{
			// Names match by exact, case-sensitive string equality, and other variables come back
			// as the same instance.
			if (expression.Name == oldName)
			{
				return expression.NewInstance(newName);
			}

			return expression;
		}

		public static Expression RenameVariable(Expression expression, string oldName, string newName)
		{
			return expression.Accept(new RenameVariableVisitor(oldName, newName));
		}
	}
}
