/*
 * Value type for an MDD edge, wrapping the target node. Equality and hashing follow the node, so
 * edges can serve as keys.
 */
namespace ZetaModelChecker.DecisionDiagrams.MDD
{
    using ZetaModelChecker.DecisionDiagrams.DD;

    public struct MDDEdge
    {
        private DDNode<MDDEdge> node;

        private MDDEdge(DDNode<MDDEdge> node)
        {
            this.node = node;
        }

        public DDNode<MDDEdge> Node
        {
            get
            {
                return this.node;
            }
        }

        public static MDDEdge Create(DDNode<MDDEdge> node)
        {
            return new MDDEdge(node);
        }

        /// <summary>
        /// Two edges with null nodes are equal. If only this node is null, the other node's
        /// Equals(null) decides, and MDDTerminalNode answers true for terminal zero. So a null edge
        /// matches an edge to terminal zero.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null && obj is MDDEdge)
            {
                MDDEdge other = (MDDEdge)obj;
                if (this.node == null)
                {
                    if (other.node == null)
                    {
                        return true;
                    }
                    else
                    {
                        return other.node.Equals(this.node);
                    }
                }
                else
                {
                    return this.node.Equals(other.node);
                }
            }
            else
            {
                return false;
            }
        }

        public override int GetHashCode()
        {
            // A null node hashes to 0, the same value MDDTerminalNode gives terminal zero, to stay
            // consistent with Equals above.
            if (this.node == null)
            {
                return 0;
            }
            else
            {
                return this.node.GetHashCode();
            }
        }
    }
}
