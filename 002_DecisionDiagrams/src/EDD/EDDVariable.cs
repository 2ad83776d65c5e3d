/*
 * Keeps one decision-diagram variable level for the EDD graph. It holds a unique table of its
 * checked-in nodes and five per-operation result caches. CheckIn turns a freshly built node into
 * its canonical shared node: a node whose every edge leads to terminal zero becomes terminal zero,
 * and an equal node already in the table is reused. OffsetInvariantOperation settles the cases
 * involving terminal zero directly. Otherwise it checks that both operands live on this level and
 * hands them to the cache for the requested operation. InvalidateCaches empties all five caches
 * but leaves the node table alone.
 */
namespace ZetaModelChecker.DecisionDiagrams.EDD
{
    using System;
    using System.Collections.Generic;
    using ZetaModelChecker.DecisionDiagrams.DecisionDiagrams.EDD;
    using ZetaModelChecker.DecisionDiagrams.DD;

    public class EDDVariable : EDDLevel
    {
        /// <summary>
        /// Unique table of checked-in nodes, keyed and valued by the node itself, so a lookup with
        /// a new node built the same way as a stored one returns the stored instance through
        /// DDNode's own equality and hash.
        /// </summary>
        protected readonly Dictionary<DDNode<EDDEdge>, DDNode<EDDEdge>> nodes = new Dictionary<DDNode<EDDEdge>, DDNode<EDDEdge>>();

        /// <summary>
        /// One cache per offset-invariant operation, each built with this level and its operation;
        /// OffsetInvariantOperation picks one by the operation value.
        /// </summary>
        private readonly EDDOffsetInvariantOperationCache disjointUnionCache;
        private readonly EDDOffsetInvariantOperationCache unionMinimumCache;
        private readonly EDDOffsetInvariantOperationCache unionMaximumCache;
        private readonly EDDOffsetInvariantOperationCache intersectMinimumCache;
        private readonly EDDOffsetInvariantOperationCache intersectMaximumCache;

        public EDDVariable(EDDGraph parentGraph)
            : base(parentGraph)
        {
            this.disjointUnionCache = new EDDOffsetInvariantOperationCache(this, EDDOffsetInvariantOperation.DisjointUnion);
            this.unionMinimumCache = new EDDOffsetInvariantOperationCache(this, EDDOffsetInvariantOperation.UnionMinimum);
            this.unionMaximumCache = new EDDOffsetInvariantOperationCache(this, EDDOffsetInvariantOperation.UnionMaximum);
            this.intersectMinimumCache = new EDDOffsetInvariantOperationCache(this, EDDOffsetInvariantOperation.IntersectMinimum);
            this.intersectMaximumCache = new EDDOffsetInvariantOperationCache(this, EDDOffsetInvariantOperation.IntersectMaximum);
        }

        public override void InvalidateCaches()
        {

            this.disjointUnionCache.ClearCache();
            this.unionMinimumCache.ClearCache();
            this.unionMaximumCache.ClearCache();
            this.intersectMinimumCache.ClearCache();
            this.intersectMaximumCache.ClearCache();
        }

        /// <summary>
        /// Canonicalises a node for this level; callers must use the returned node, which may
        /// differ from the argument. With disposeIfNotNeeded set, the argument is disposed whenever
        /// it is not the node returned.
        /// </summary>
        public DDNode<EDDEdge> CheckIn(DDNode<EDDEdge> nodeToCheckIn, bool disposeIfNotNeeded = false)
        {
            if (nodeToCheckIn == null)
            {
                throw new System.ArgumentNullException();
            }

            // A node whose edges all lead to terminal zero is reduced to terminal zero itself and
            // never enters the table.
            if (AllEdgesGoesToTerminalZero(nodeToCheckIn))
            {
                if (disposeIfNotNeeded)
                {
                    nodeToCheckIn.Dispose();
                }

                return this.ParentEddGraph.TerminalEddLevel.TerminalZero;
            }

            DDNode<EDDEdge> endNode;
            if (nodes.TryGetValue(nodeToCheckIn, out endNode))
            {
                if (disposeIfNotNeeded)
                {
                    nodeToCheckIn.Dispose();
                }

                return endNode;
            }
            else
            {
                // First node of its shape: it takes this level, is marked checked in, and becomes
                // the canonical entry that later equal nodes resolve to.
                nodeToCheckIn.Level = this;
                nodeToCheckIn.IsCheckedIn = true;
                nodes.Add(nodeToCheckIn, nodeToCheckIn);

                return nodeToCheckIn;
            }
        }

        /// <summary>
        /// A null node on either edge is read as terminal zero. Both nodes must be checked in and
        /// belong to this graph.
        /// </summary>
        protected internal override EDDEdge OffsetInvariantOperation(EDDEdge left, EDDEdge right, EDDOffsetInvariantOperation operation)
        {
            EDDTerminalNode terminalZero = ParentEddGraph.TerminalEddLevel.TerminalZero;
            DDNode<EDDEdge> leftNode = left.Node ?? terminalZero;
            DDNode<EDDEdge> rightNode = right.Node ?? terminalZero;

            if (leftNode.IsCheckedIn == false || rightNode.IsCheckedIn == false)
            {
                throw new ArgumentException("Nodes are not checked in.");
            }

            if (leftNode.ParentGraph != rightNode.ParentGraph || leftNode.ParentGraph != this.ParentGraph)
            {
                throw new System.NotSupportedException("The nodes are not in the appropriate graph.");
            }

            // Zero absorbs intersections, giving a zero edge with offset 0. For the other three
            // operations zero is the identity, so the other edge comes back as it was, with its
            // offset. For example, UnionMinimum with left on terminal zero returns right
            // unchanged.
            if (operation == EDDOffsetInvariantOperation.IntersectMinimum || operation == EDDOffsetInvariantOperation.IntersectMaximum)
            {
                if (ReferenceEquals(leftNode, terminalZero) || ReferenceEquals(rightNode, terminalZero))
                {
                    return EDDEdge.Create(terminalZero, 0);
                }
            }
            else
            {
                if (ReferenceEquals(leftNode, terminalZero))
                {
                    return right;
                }

                if (ReferenceEquals(rightNode, terminalZero))
                {
                    return left;
                }
            }

            // Past the zero cases, both nodes must sit on this very level; a node on another level
            // throws.
            if (leftNode.Level != this || rightNode.Level != this)
            {
                throw new System.NotSupportedException();
            }

            if (leftNode.Level != rightNode.Level)
            {
                throw new System.ArgumentException("Level skip not to terminal node");
            }

            EDDOffsetInvariantOperationCache cacheToUse;
            switch (operation)
            {
                case EDDOffsetInvariantOperation.DisjointUnion:
                    cacheToUse = disjointUnionCache;
                    break;

                case EDDOffsetInvariantOperation.UnionMinimum:
                    cacheToUse = unionMinimumCache;
                    break;

                case EDDOffsetInvariantOperation.UnionMaximum:
                    cacheToUse = unionMaximumCache;
                    break;

                case EDDOffsetInvariantOperation.IntersectMinimum:
                    cacheToUse = intersectMinimumCache;
                    break;

                case EDDOffsetInvariantOperation.IntersectMaximum:
                    cacheToUse = intersectMaximumCache;
                    break;

                default:
                    throw new ArgumentException("Unknown operation", "operation");
            }

            // The chosen cache computes the result or returns a stored one; InvalidateCaches
            // clears what it holds.
            return cacheToUse.GetResult(left, right);
        }

        /// <summary>
        /// Scans keys 0 through CurrentMaximalKey inclusive and compares each edge target with
        /// terminal zero by reference, stopping at the first other target.
        /// </summary>
        private bool AllEdgesGoesToTerminalZero(DDNode<EDDEdge> nodeToCheckIn)
        {
            EDDTerminalNode terminalZeroNode = this.ParentEddGraph.TerminalEddLevel.TerminalZero;
            for (int i = 0; i <= nodeToCheckIn.CurrentMaximalKey; i++)
            {
                if (!ReferenceEquals(nodeToCheckIn[i].Node, terminalZeroNode))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
