/*
 * Immutable EDD edge pairing a target node with a long label, with value equality over both parts
 * and a matching hash.
 */
using ZetaModelChecker.DecisionDiagrams.DD;

namespace ZetaModelChecker.DecisionDiagrams.EDD
{
      public struct EDDEdge
      {
            readonly DDNode<EDDEdge> node;

            readonly long label;

            private EDDEdge(DDNode<EDDEdge> node, long label)
            {
                  this.node = node;
                  this.label = label;
            }

            public DDNode<EDDEdge> Node
            {
                  get { return node; }
            }

            public long Label
            {
                  get { return label; }
            }

            #region FACTORY

            /// <summary>
            /// This is the only way to build a non-default edge, since the constructor is private.
            /// </summary>
            public static EDDEdge Create(DDNode<EDDEdge> node, long label)
            {
                  return new EDDEdge(node, label);
            }

            #endregion

            #region OVERRIDES

            public bool Equals(EDDEdge other)
            {
                  // Nodes are compared with static object.Equals, so two null nodes match;
                  // otherwise the node's own Equals decides.
                  return Equals(node, other.node) && label == other.label;
            }

            public override bool Equals(object obj)
            {
                  if (ReferenceEquals(null, obj))
                        return false;
                  return obj is EDDEdge && Equals((EDDEdge) obj);
            }

            public override int GetHashCode()
            {
                  unchecked
                  {
                        // A null node hashes as 0, the same value the zero terminal node returns,
                        // and unchecked lets the multiplication wrap.
                        return ((node != null ? node.GetHashCode() : 0)*397) ^ label.GetHashCode();
                  }
            }

            #endregion
      }
}
