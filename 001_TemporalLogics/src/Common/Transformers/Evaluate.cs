using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;

namespace ZetaModelChecker.TemporalLogics.Common.Transformers
{
	/// <summary>
	/// Evaluates the constant atomic propositions True and False.
	/// </summary>
	public class Evaluate : ErrorBaseVisitor<bool>
	{
		public override bool Visit(AtomicProposition expression)
		{
			if (expression is True) return true;
			if (expression is False) return false;
			// Placeholders and any other atoms fall through to the base method, which throws.
			return base.Visit(expression);
		}
	}
}
