/*
 * The root of every formula node. Each node has a name, a rank and a visitor entry point, and by
 * default a node reports that it contains no variable.
 */
using System;
using ZetaModelChecker.TemporalLogics.Common.Transformers;

namespace ZetaModelChecker.TemporalLogics.Common.ExpressionTree
{
	public abstract class Expression
	{
		public abstract String Name { get; }
		public abstract Int32 Precedence { get; }

		public abstract TResult Accept<TResult>(IExpressionVisitor<TResult> visitor);

		public virtual bool ContainsVariable(String variableName) { return false; }
	}
}
