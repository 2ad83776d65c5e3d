/*
 * The single shared true constant, reachable only through Instance because the constructor is
 * private; negating it gives False.Instance, and ToString prints its name.
 */
using System;

namespace ZetaModelChecker.TemporalLogics.Common.ExpressionTree
{
	public sealed class True : AtomicProposition
	{
		public static readonly True Instance = new True();

		private True()
		{
		}

		public override String Name { get { return "true"; } }
		public override bool SupportsNegation { get { return true; } }

		public override Expression Negate() { return False.Instance; }

		public override String ToString() { return Name; }
	}
}
