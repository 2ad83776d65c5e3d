/*
 * Leaf node naming a variable, whose identity is its name string alone. Two references are equal
 * when they have the same runtime type and the same name, and they hash by name. Accept routes
 * arithmetic visitors to Visit(VariableReference) and others to Visit(Expression).
 */
using System;
using ZetaModelChecker.TemporalLogics.Arithmetic.Transformers;
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Common.Transformers;

namespace ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree
{
	public class VariableReference : Expression
	{
		private readonly String name;

		public VariableReference(String name)
		{
			this.name = name;
		}

		public sealed override String Name { get { return name; } }

		public override TResult Accept<TResult>(IExpressionVisitor<TResult> visitor)
		{
			var arithmeticVisitor = visitor as IArithmeticVisitor<TResult>;
			if (arithmeticVisitor != null) return Accept(arithmeticVisitor);

			return visitor.Visit(this);
		}

		public TResult Accept<TResult>(IArithmeticVisitor<TResult> visitor)
		{
			return visitor.Visit(this);
		}

		public sealed override String ToString() { return name; }

		public sealed override bool Equals(Object obj)
		{
			if (obj == null) return false;
			if (ReferenceEquals(this, obj)) return true;
			// An exact type match keeps a subclass instance from equalling a plain
			// VariableReference that has the same name.
			if (obj.GetType() != GetType()) return false;
			// Calls Equals on the name field, so name must be non-null here and in GetHashCode.
			return name.Equals(((VariableReference)obj).name);
		}

		public sealed override Int32 GetHashCode() { return name.GetHashCode(); }

		public sealed override Int32 Precedence { get { return PrecedenceConstants.VariablePrecedence; } }

		/// <summary>
		/// Omitting newName, or passing null, keeps the current name.
		/// </summary>
		public virtual VariableReference NewInstance(String newName = null)
		{
			return new VariableReference(newName ?? name);
		}

		/// <summary>
		/// Uses an exact, case-sensitive match: "x" contains "x" but not "X" or "xy".
		/// </summary>
		public override bool ContainsVariable(String variableName) { return Name == variableName; }
	}
}
