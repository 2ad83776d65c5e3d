/*
 * An atomic proposition that holds a name and a negated flag. Negate returns a fresh copy with the
 * flag flipped, so negating twice gives an object equal to the original. Equality and hashing use
 * both the name and the flag, Name ignores the flag, and ToString adds "!" only when the flag is
 * set.
 */
using System;

namespace ZetaModelChecker.TemporalLogics.Common.ExpressionTree
{
	/// <summary>
	/// Stands for the atomic proposition that a token names; negating it marks it negated.
	/// </summary>
	public sealed class Placeholder : AtomicProposition
	{
		private readonly String name;

		public Placeholder(String name, bool negated = false)
		{
			this.name = name;
			Negated = negated;
		}

		public bool Negated { get; private set; }

		public override String Name { get { return name; } }
		public override bool SupportsNegation { get { return true; } }

		public override Expression Negate() { return new Placeholder(name, !Negated); }

		public override String ToString() { return Negated ? "!" + name : name; }

		public override bool Equals(Object obj)
		{
			var other = obj as Placeholder;
			return other != null && name == other.name && Negated == other.Negated;
		}

		public override Int32 GetHashCode() { return name.GetHashCode() ^ Negated.GetHashCode(); }
	}
}
