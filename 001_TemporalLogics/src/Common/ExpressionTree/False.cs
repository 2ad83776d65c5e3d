/*
 * The single shared false constant: the private constructor leaves Instance as its only object, so
 * reference comparison suffices, and negating it yields True.Instance.
 */
using System;

namespace ZetaModelChecker.TemporalLogics.Common.ExpressionTree
{
	public sealed class False : AtomicProposition
	{
		public static readonly False Instance = new False();

		private False()
		{
		}

		public override String Name { get { return "false"; } }
		public override bool SupportsNegation { get { return true; } }

		public override Expression Negate() { return True.Instance; }

		public override String ToString() { return Name; }
	}
}
