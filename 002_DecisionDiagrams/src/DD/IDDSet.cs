/*
 * Declares set operations over integer tuples held in a decision diagram rooted at a generic node
 * type: building from many tuples, adding one, encoding one as a path, and reading back in order.
 */
using System.Collections.Generic;

namespace ZetaModelChecker.DecisionDiagrams.DD
{
    public interface IDDSet<NodeType>
    {
        DDNode<ZetaModelChecker.DecisionDiagrams.MDD.MDDEdge> AddTupleToDD(int[] item, NodeType rootNode);

        NodeType BuildDDFromTuples(IList<int[]> tuples);

        IList<int[]> GetTuplesOrdered(NodeType rootNode);

        NodeType RepresentTupleByPath(int[] item);
    }
}
