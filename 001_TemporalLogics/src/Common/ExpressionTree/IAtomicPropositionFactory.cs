/*
 * Creates an AtomicProposition from a single token string.
 */
namespace ZetaModelChecker.TemporalLogics.Common.ExpressionTree
{
	public interface IAtomicPropositionFactory
	{
		AtomicProposition Create(string token);
	}
}
