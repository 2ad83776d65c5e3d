/*
 * Acts as a variable scope that accepts only the names given at construction and turns a parsed
 * variable into a plain VariableReference.
 */
namespace ZetaModelChecker.TemporalLogics.Arithmetic.Transformers
{
	using System;
	using System.Collections.Generic;

	using ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree;
	using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;
	using ZetaModelChecker.TemporalLogics.Grammars;

	public class SimpleVariableBuilder : IVariableBuilder
	{
		private readonly string scopeName;
		private readonly HashSet<string> validVariables;

		public SimpleVariableBuilder(string scopeName, IEnumerable<string> validVariables)
		{
			this.scopeName = scopeName;
			// Copying into a set drops duplicates, and later changes to the passed sequence do not
			// affect this scope.
			this.validVariables = new HashSet<string>(validVariables);
		}

		public string BuiltVariableScope
		{
			get { return scopeName; }
		}

		public bool CanBuildVariable(string name)
		{
			return validVariables.Contains(name);
		}

		public Expression BuildVariable(ArithmeticExpressionParser.VariableContext variableContext, ArithmeticParser parser)
		{
			var variableName = variableContext.ID().GetText();
			// The name is checked again here, so a name outside the set fails even if the caller
			// skipped CanBuildVariable; e.g. scope "s" with {"x"} turns "x" into a reference and
			// throws on "y".
			if (!validVariables.Contains(variableName))
			{
				throw new InvalidOperationException("Unknown variable in scope " + scopeName + ": " + variableName);
			}

			// The scope name is not stored in the reference.
			return new VariableReference(variableName);
		}
	}
}
