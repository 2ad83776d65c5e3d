using System;
using ZetaModelChecker.TemporalLogics.Boolean.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Common.Transformers;

namespace ZetaModelChecker.TemporalLogics.Boolean.Transformers
{
    /// <summary>
    /// Evaluates Boolean logic expression tree recursively.
    /// </summary>
    public class Evaluate : ZetaModelChecker.TemporalLogics.Common.Transformers.Evaluate, IBooleanVisitor<bool>
    {
        #region IBooleanVisitor<bool> Members

		/// <summary>
		/// Implements IBooleanVisitor.Visit for Negation.
		/// </summary>
		/// <param name="expression">Negation</param>
		/// <returns>Boolean</returns>
        public bool Visit(Negation expression)
        {
            return !expression.Operand.Accept(this);
        }

		/// <summary>
		/// Implements IBooleanVisitor.Visit for And.
		/// </summary>
		/// <param name="expression">And</param>
		/// <returns>Boolean</returns>
        public bool Visit(And expression)
        {
            // && short-circuits: when the left operand is false, the right subtree is never
            // visited.
            return expression.LeftOperand.Accept(this) && expression.RightOperand.Accept(this);
        }

		/// <summary>
		/// Implements IBooleanVisitor.Visit for Or.
		/// </summary>
		/// <param name="expression">Or</param>
		/// <returns>Boolean</returns>
        public bool Visit(Or expression)
        {
            // || short-circuits: when the left operand is true, the right subtree is never
            // visited.
            return expression.LeftOperand.Accept(this) || expression.RightOperand.Accept(this);
        }

		/// <summary>
		/// Implements IBooleanVisitor.Visit for Xor.
		/// </summary>
		/// <param name="expression">Xor</param>
		/// <returns>Boolean</returns>
        public bool Visit(Xor expression)
        {
            // ^ on bools does not short-circuit, so both subtrees are always visited.
            return expression.LeftOperand.Accept(this) ^ expression.RightOperand.Accept(this);
        }

		/// <summary>
		/// Implements IBooleanVisitor.Visit for Implication.
		/// </summary>
		/// <param name="expression">Implication</param>
		/// <returns>Boolean</returns>
        public bool Visit(Implication expression)
        {
            // a → b is evaluated as ¬a ∨ b, so a false left operand yields true without visiting
            // the right one.
            return !expression.LeftOperand.Accept(this) || expression.RightOperand.Accept(this);
        }

		/// <summary>
		/// Implements IBooleanVisitor.Visit for Equivalence.
		/// </summary>
		/// <param name="expression">Equivalence</param>
		/// <returns>Boolean</returns>
        public bool Visit(Equivalence expression)
        {
            // Equality of the two bools gives a ↔ b; both subtrees are always visited.
            return expression.LeftOperand.Accept(this) == expression.RightOperand.Accept(this);
        }

        #endregion
    }
}
