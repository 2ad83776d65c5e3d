/*
 * Enumerates five combining operations: disjoint union, plus union and intersection each resolved
 * by minimum or maximum.
 */
namespace ZetaModelChecker.DecisionDiagrams.DecisionDiagrams.EDD
{
    public enum EDDOffsetInvariantOperation
    {
        DisjointUnion,

        UnionMinimum,

        UnionMaximum,

        IntersectMinimum,

        IntersectMaximum
    }
}
