/*
 * Turns every token into a fresh, unnegated Placeholder carrying that token as its name.
 */
namespace ZetaModelChecker.TemporalLogics.Common.ExpressionTree
{
	public class PlaceholderFactory : IAtomicPropositionFactory
	{
		public AtomicProposition Create(string token)
		{
			return new Placeholder(token);
		}
	}
}
