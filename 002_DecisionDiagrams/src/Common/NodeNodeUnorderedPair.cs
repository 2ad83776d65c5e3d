/*
 * Holds two decision-diagram nodes as one value whose equality and hash ignore their order, so (a,
 * b) and (b, a) find the same dictionary entry.
 */
using System;
using ZetaModelChecker.DecisionDiagrams.DD;

namespace ZetaModelChecker.DecisionDiagrams.Common
{
      /// <summary>
      /// Represents an unordered pair of node and node that hashes nicely regardless of the order of the nodes.
      /// </summary>
      public struct NodeNodeUnorderedPair<EdgeType> where EdgeType : struct
      {
            private DDNode<EdgeType> node1;
            private DDNode<EdgeType> node2;


            public NodeNodeUnorderedPair(DDNode<EdgeType> node1, DDNode<EdgeType> node2)
            {
                  this.node1 = node1;
                  this.node2 = node2;
            }

            /// <summary>
            /// Matches either the same pairing or the swapped pairing, using each node's own
            /// Equals.
            /// </summary>
            public override bool Equals(object obj)
            {
                  if (obj != null && obj is NodeNodeUnorderedPair<EdgeType>)
                  {
                        NodeNodeUnorderedPair<EdgeType> p = (NodeNodeUnorderedPair<EdgeType>)obj;
                        if (p.node1.Equals(this.node1) && p.node2.Equals(this.node2))
                              return true;
                        if (p.node1.Equals(this.node2) && p.node2.Equals(this.node1))
                              return true;
                  }
                  return false;
            }

            public override int GetHashCode()
            {
                  // A pair with a null node hashes to 0.
                  if (node1 == null || node2 == null)
                        return 0;
                  int h1 = node1.GetHashCode();
                  int h2 = node2.GetHashCode();

                  // Ordering the two hashes by size keeps the result symmetric: hashes 5 and 3
                  // give 3 * 31 + 5 = 98 in either order.
                  return Math.Min(h1, h2) * 31 + Math.Max(h1, h2);
            }
      }
}
