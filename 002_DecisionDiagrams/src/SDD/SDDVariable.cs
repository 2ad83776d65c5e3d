/*
 * Implements one non-terminal level of a hierarchical set decision diagram: it keeps a unique
 * table of the nodes at this level and computes intersection, union and difference of two nodes
 * that sit here. Each operation pairs up the outgoing edges of its two operands. It combines their
 * labels through the label's own level, which is an SDD level when LevelInHierarchy is above 1 and
 * an MDD level otherwise, and it combines their targets by recursing through LowerSddLevel. Result
 * edges that reach the same target are merged by uniting their labels, sorted, written into a
 * fresh node and passed to CheckIn, which returns either the stored node with that content or
 * terminal zero. Results are memoised per level until InvalidateCaches clears them, and operands
 * must already be checked in, belong to this graph and sit at this level.
 */
using System;
using System.Collections.Generic;

using ZetaModelChecker.DecisionDiagrams.Common;
using ZetaModelChecker.DecisionDiagrams.DD;
using ZetaModelChecker.DecisionDiagrams.MDD;

namespace ZetaModelChecker.DecisionDiagrams.SDD
{
    /// <summary>
    /// A level whose nodes carry labelled edges: each SDDEdge pairs a target node one level lower
    /// with a label node (SDDLabelNode or MDDLabelNode) that lives in a separate, lower-hierarchy
    /// graph.
    /// </summary>
    public class SDDVariable : SDDLevel
    {
        public SDDVariable(SDDGraph parentGraph) :
            base(parentGraph) {
        }

        /// <summary>
        /// Unique table for this level: it maps a node to the stored instance equal to it, so
        /// Dictionary's equality and hash on DDNode decide when two nodes count as the same.
        /// CheckIn is the only method that adds to it, and InvalidateCaches does not clear it.
        /// </summary>
        protected Dictionary<DDNode<SDDEdge>, DDNode<SDDEdge>> nodes = new Dictionary<DDNode<SDDEdge>, DDNode<SDDEdge>>();
        /// <summary>
        /// Memo table for Intersect, keyed by an unordered pair because intersection is symmetric,
        /// so (a, b) and (b, a) share one entry. Terminal zero is stored as the result for pairs
        /// that had no common part.
        /// </summary>
        private Dictionary<NodeNodeUnorderedPair<SDDEdge>, DDNode<SDDEdge>> intersectionCache = new Dictionary<NodeNodeUnorderedPair<SDDEdge>, DDNode<SDDEdge>>();
        /// <summary>
        /// Memo table for Union, also keyed by an unordered pair since union is symmetric.
        /// </summary>
        private Dictionary<NodeNodeUnorderedPair<SDDEdge>, DDNode<SDDEdge>> unionCache = new Dictionary<NodeNodeUnorderedPair<SDDEdge>, DDNode<SDDEdge>>();
        /// <summary>
        /// Memo table for Minus, keyed by an ordered Tuple because a minus b differs from b minus
        /// a; Tuple compares its items structurally, so two tuples built from the same nodes hit
        /// the same entry.
        /// </summary>
        private Dictionary<Tuple<DDNode<SDDEdge>, DDNode<SDDEdge>>, DDNode<SDDEdge>> minusCache = new Dictionary<Tuple<DDNode<SDDEdge>, DDNode<SDDEdge>>, DDNode<SDDEdge>>();

        /// <summary>
        /// Turns a freshly built node into the stored node for its content: terminal zero if every
        /// edge target is null or terminal zero, the existing equal node if one is already stored,
        /// otherwise the node itself after it is stamped with this level and added. When
        /// disposeIfNotNeeded is true, the passed node is disposed whenever another node is
        /// returned; callers must then use the return value and not the argument. A null argument
        /// throws ArgumentNullException.
        /// </summary>
        public DDNode<SDDEdge> CheckIn(DDNode<SDDEdge> nodeToCheckIn, Boolean disposeIfNotNeeded = false) {
            if (nodeToCheckIn == null) {
                throw new ArgumentNullException();
            }
            // check all outgoing edges are pointing to the terminal zero
            // if all is true return Terminal Zero
            if (AllEdgesGoesToTerminalZero(nodeToCheckIn)) {
                // The caller's node is not kept in either of these cases, so it can be released
                // only when the caller asks for it.
                if (disposeIfNotNeeded) {
                    nodeToCheckIn.Dispose();
                }

                // A node with no live edge stands for the empty set, and the empty set has a
                // single representation, terminal zero.
                return ParentSddGraph.TerminalSddLevel.TerminalZero;
            }

            // Check if the node already exist in the node set
            // If it is exists then return it.
            if (nodes.ContainsKey(nodeToCheckIn)) {
                // Returning the stored instance keeps one object per content, so the operations
                // below can compare nodes with == and use them as cache keys.
                DDNode<SDDEdge> result = nodes[nodeToCheckIn];
                if (disposeIfNotNeeded) {
                    nodeToCheckIn.Dispose();
                }
                return result;
            }
            // Level is assigned before the skip check because that check reads
            // nodeToCheckIn.Level.LowerLevel, which after this line is this level's LowerLevel.
            nodeToCheckIn.Level = this;
            nodeToCheckIn.IsCheckedIn = true;

            // checking for level skips
            for (int i = 0; i <= nodeToCheckIn.CurrentMaximalKey; i++) {
                // At the moment the level skip is allowed if the skipped edge 
                // points to terminal 0.
                if (nodeToCheckIn[i].Node != null) {
                    // Edges to terminal zero are exempt from the level rule, so an empty branch
                    // may point straight to the terminal regardless of how many levels it skips.
                    if (nodeToCheckIn[i].Node != ParentSddGraph.TerminalSddLevel.TerminalZero) {
                        // Any other target must be exactly one level down; for example, a node
                        // here with an edge to a node two levels lower makes CheckIn throw
                        // NotSupportedException.
                        if (nodeToCheckIn.Level.LowerLevel != nodeToCheckIn[i].Node.Level) {
                            throw new NotSupportedException("Level skips are only supported to terminal zero in SDDs.");
                        }
                    }
                }
            }
            // add newly created node to the node set.
            nodes.Add(nodeToCheckIn, nodeToCheckIn);
            // The argument itself is now the stored representative.
            return nodeToCheckIn;
        }

        /// <summary>
        /// Computes the set intersection of two nodes at this level. Every pair of edges (one from
        /// each operand) whose labels overlap and whose targets intersect to a non-zero node adds
        /// an edge labelled with the common label part and pointing to the target intersection.
        /// Example: node1 has {1,2}-&gt;A and {3}-&gt;B and node2 has {2,3}-&gt;A; the pairs give
        /// {2}-&gt;A and {3}-&gt;(B∩A), and if B∩A is A the two merge into {2,3}-&gt;A. The result
        /// is checked in and cached.
        /// </summary>
        public override DDNode<SDDEdge> Intersect(DDNode<SDDEdge> node1, DDNode<SDDEdge> node2) {

            // If one of the parameters is missing, then we have no results.
            if (node1 == null || node2 == null) {
                // A missing operand is treated as the empty set, so the intersection is empty.
                return ParentSddGraph.TerminalSddLevel.TerminalZero;
            }

            // One of the operands is not checked in -> illegal operation
            if (!node1.IsCheckedIn || !node2.IsCheckedIn) {
                // Operands must come from CheckIn, because identity comparison and caching rely on
                // each content having one stored instance.
                throw new ArgumentException("Intersecting nodes that are not checked in.");
            }

            // Operands are belonging to different graphs -> illegal operation
            if ((node1.ParentGraph != node2.ParentGraph) || (node1.ParentGraph != ParentGraph)) {
                throw new NotSupportedException("The nodes are not in the appropriate graph.");
            }

            // If one of the operands is 0 then the result will be 0.
            if (node1 == ParentSddGraph.TerminalSddLevel.TerminalZero || node2 == ParentSddGraph.TerminalSddLevel.TerminalZero) {
                // Intersecting with the empty set gives the empty set; this test comes before the
                // level test because terminal zero is not at this level.
                return ParentSddGraph.TerminalSddLevel.TerminalZero;
            }

            // Past the terminal-zero checks, both operands must belong to this level, since their
            // edges are treated as this level's edges.
            if (node1.Level != this || node2.Level != this)
                throw new NotSupportedException();

            if (node1.Level != node2.Level)
                throw new ArgumentException("Level skip not to terminal node");

            // If the two nodes are the same, than the result would be the same as the first.
            if (node1 == node2) {
                // Intersection is idempotent, and since nodes are canonical the same instance
                // means the same set.
                return node1;
            }

            // See if the node pair is in the cache, and if so, return the result.
            NodeNodeUnorderedPair<SDDEdge> unorderedPair = new NodeNodeUnorderedPair<SDDEdge>(node1, node2);
            DDNode<SDDEdge> resultInCache;
            // A hit returns the earlier result without walking the edges again; the key ignores
            // operand order.
            if (intersectionCache.TryGetValue(unorderedPair, out resultInCache)) {
                return resultInCache;
            }

            // Check nodes
            ValidateNode(node1);
            ValidateNode(node2);

            // A working node that receives the result edges; it is replaced by CheckIn's canonical
            // node or dropped in favour of terminal zero.
            DDNode<SDDEdge> resultNode = DDNode<SDDEdge>.Create();

            // Copies of the edge collections, so the loops index stable lists instead of the
            // nodes' own collections.
            List<SDDEdge> node1Edges = new List<SDDEdge>(node1.OutgoingEdges);
            List<SDDEdge> node2Edges = new List<SDDEdge>(node2.OutgoingEdges);
            
            List<SDDEdge> edges = new List<SDDEdge>();

            // All n*m edge pairs are tried, because any label of node1 may overlap any label of
            // node2.
            for (int edge1Index = 0; edge1Index < node1Edges.Count; edge1Index++) {
                for (int edge2Index = 0; edge2Index < node2Edges.Count; edge2Index++) {
                    // do the intersection
                    // If level in hierarchy is bigger than one, then make an SDD intersection
                    // else do a MDD intersect.
                    if (ParentSddGraph.LevelInHierarchy > 1) {
                        // The label parts shared by the two edges, computed on the labels' own SDD
                        // level; the target intersection is only worth computing when this is
                        // non-empty.
                        DDNode<SDDEdge> intersectionResult = ((SDDLevel)node1Edges[edge1Index].SDDLabelNode.Level).Intersect(node1Edges[edge1Index].SDDLabelNode, node2Edges[edge2Index].SDDLabelNode);
                        // The label belongs to another graph, so emptiness is tested against the
                        // terminal zero of the result's own graph, reached through its level.
                        if (intersectionResult != ((SDDLevel)intersectionResult.Level).ParentSddGraph.TerminalSddLevel.TerminalZero) {
                            // Recursion one level down on the two targets; a zero result means the
                            // pair adds nothing.
                            DDNode<SDDEdge> SDDResult = LowerSddLevel.Intersect(node1Edges[edge1Index].Node, node2Edges[edge2Index].Node);
                            if (SDDResult != ((SDDLevel)SDDResult.Level).ParentSddGraph.TerminalSddLevel.TerminalZero) {
                                // The new edge reaches the target intersection under the shared
                                // label part.
                                SDDEdge resultEdge = SDDEdge.Create(SDDResult, intersectionResult);
                                // Adding new edge to the list of the edges.
                                bool edgeInserted = false;
                                // Edges with the same target are merged by uniting their labels,
                                // so the result keeps at most one edge per target. For example
                                // {2}->A and {3}->A become {2,3}->A.
                                for (int existingEdgeIndex = 0; existingEdgeIndex < edges.Count && !edgeInserted; existingEdgeIndex++) {
                                    // Try to find same destination edge in the list of edges.
                                    // If we found such then make the union of the edges, othervise add a new edge to
                                    // the list.
                                    if (edges[existingEdgeIndex].Node == resultEdge.Node) {
                                        edges[existingEdgeIndex] = SDDEdge.Create(edges[existingEdgeIndex].Node, ((SDDLevel)edges[existingEdgeIndex].SDDLabelNode.Level).Union(edges[existingEdgeIndex].SDDLabelNode, resultEdge.SDDLabelNode));
                                        edgeInserted = true;
                                        break;
                                    }
                                }
                                if (!edgeInserted) {
                                    edges.Add(resultEdge);
                                }
                            }
                        }
                    } else {
                        // Same steps as the branch above, but the labels are MDD nodes, used when
                        // the graph is at the lowest hierarchy level.
                        DDNode<MDDEdge> intersectionResult = ((MDDLevel)node1Edges[edge1Index].MDDLabelNode.Level).Intersect(node1Edges[edge1Index].MDDLabelNode, node2Edges[edge2Index].MDDLabelNode);
                        if (intersectionResult != ((MDDLevel)intersectionResult.Level).ParentMddGraph.TerminalMddLevel.TerminalZero) {
                            DDNode<SDDEdge> SDDResult = LowerSddLevel.Intersect(node1Edges[edge1Index].Node, node2Edges[edge2Index].Node);
                            if (SDDResult != ((SDDLevel)SDDResult.Level).ParentSddGraph.TerminalSddLevel.TerminalZero) {
                                SDDEdge resultEdge = SDDEdge.Create(SDDResult, intersectionResult);
                                bool edgeInserted = false;
                                for (int existingEdgeIndex = 0; existingEdgeIndex < edges.Count && !edgeInserted; existingEdgeIndex++) {
                                    if (edges[existingEdgeIndex].Node == resultEdge.Node) {
                                        edges[existingEdgeIndex] = SDDEdge.Create(edges[existingEdgeIndex].Node, ((MDDLevel)edges[existingEdgeIndex].MDDLabelNode.Level).Union(edges[existingEdgeIndex].MDDLabelNode, resultEdge.MDDLabelNode));
                                        edgeInserted = true;
                                        break;
                                    }
                                }
                                if (!edgeInserted) {
                                    edges.Add(resultEdge);
                                }
                            }
                        }
                    }
                }
            }

            // Normal treatment, no skip levels
            // If there is no result in the intersect than return that node is
            // Empty node.
            if (edges.Count == 0) {
                // No pair produced a live edge, so the intersection is empty; the empty result is
                // cached too, so the same pair returns at once next time.
                intersectionCache.Add(unorderedPair, ParentSddGraph.TerminalSddLevel.TerminalZero);
                return ParentSddGraph.TerminalSddLevel.TerminalZero;
            }

            // We should sort the edges
            edges.Sort();

            // Leave out the empty edges.
            int destEdgeIndex = 0;
            // Sorted edges are written to consecutive keys 0, 1, 2 and so on, skipping any
            // reported IsEmpty; the key order becomes part of the node that CheckIn looks up.
            for (int edgeIndex = 0; edgeIndex < edges.Count; edgeIndex++) {
                if (!edges[edgeIndex].IsEmpty) {
                    resultNode[destEdgeIndex++] = edges[edgeIndex];
                }
            }
            // Every edge may have been skipped as empty, which leaves no content and therefore the
            // empty set.
            if (resultNode.OutgoingEdges.Count == 0) {
                intersectionCache.Add(unorderedPair, ParentSddGraph.TerminalSddLevel.TerminalZero);
                return ParentSddGraph.TerminalSddLevel.TerminalZero;
            }

            // False keeps the working node alive if an equal node is already stored; resultNode
            // then refers to the stored one.
            resultNode = CheckIn(resultNode, false);
            // The canonical node, not the working node, is what the cache holds.
            intersectionCache.Add(unorderedPair, resultNode);

            ValidateNode(resultNode);

            return resultNode;
        }
        
        /// <summary>
        /// Drops every memoised Intersect, Union and Minus result of this level. It leaves the
        /// unique table untouched, so checked-in nodes stay canonical.
        /// </summary>
        public override void InvalidateCaches() {
            InvalidateUnionCache();
            InvalidateIntersectionCache();
            InvalidateMinusCache();
        }
        
        /// <summary>
        /// Computes the set union of two nodes at this level by splitting labels. For each edge
        /// pair the overlapping label part goes to the union of the two targets, and that part is
        /// then removed from both edges. Whatever label is left on an edge keeps its original
        /// target. Example: node1 {1,2}-&gt;A, node2 {2,3}-&gt;B gives {2}-&gt;(A∪B), {1}-&gt;A and
        /// {3}-&gt;B, with edges of equal target merged.
        /// </summary>
        public override DDNode<SDDEdge> Union(DDNode<SDDEdge> node1, DDNode<SDDEdge> node2) {

            // If the nodes are null then we take the other as result.
            if (node1 == null && node2 == null) {
                // Both operands are missing, so the result is the empty set; if only one is
                // missing, the other is the union.
                return ParentSddGraph.TerminalSddLevel.TerminalZero;
            } else {
                if (node1 == null) {
                    return node2;
                } else {
                    if (node2 == null) {
                        return node1;
                    }
                }
            }

            // One of the operands is not checked in -> illegal operation
            if (!node1.IsCheckedIn || !node2.IsCheckedIn) {
                throw new ArgumentException("Union operation on nodes that are not checked in.");
            }

            // Operands are belonging to different graphs -> illegal operation
            if ((node1.ParentGraph != node2.ParentGraph) || (node1.ParentGraph != ParentGraph)) {
                throw new NotSupportedException("The nodes are not in the appropriate graph.");
            }

            // If one of the operand is terminal zero than the result will be the other

            if (node1 == ParentSddGraph.TerminalSddLevel.TerminalZero) {
                // Terminal zero is the identity for union, so the other operand is returned
                // unchanged.
                return node2;
            }
            if (node2 == ParentSddGraph.TerminalSddLevel.TerminalZero) {
                return node1;
            }

            if (node1.Level != this || node2.Level != this)
                throw new NotSupportedException();

            // If the nodes are the same then the result is this node.
            if (node1 == node2) {
                // Union is idempotent on canonical nodes.
                return node1;
            }

            // Union is symmetric, so one unordered cache entry serves both argument orders.
            NodeNodeUnorderedPair<SDDEdge> unorderedPair = new NodeNodeUnorderedPair<SDDEdge>(node1, node2);
            DDNode<SDDEdge> resultInCache;
            if (unionCache.TryGetValue(unorderedPair, out resultInCache)) {
                return resultInCache;
            }

            // Check nodes
            ValidateNode(node1);
            ValidateNode(node2);

            DDNode<SDDEdge> resultNode = DDNode<SDDEdge>.Create();

            List<SDDEdge> node1Edges = new List<SDDEdge>(node1.OutgoingEdges);
            List<SDDEdge> node2Edges = new List<SDDEdge>(node2.OutgoingEdges);
            List<SDDEdge> edges = new List<SDDEdge>();

            // The outer loop fixes one node1 edge and the inner loop eats away its label, so by
            // the end of the inner loop node1Edges[edge1Index] holds only the part of its label
            // that no node2 edge shares.
            for (int edge1Index = 0; edge1Index < node1Edges.Count; edge1Index++) {
                for (int edge2Index = 0; edge2Index < node2Edges.Count; edge2Index++) {
                    if (ParentSddGraph.LevelInHierarchy > 1) {
                        // The label part the two edges share; only that part can send values to
                        // both targets at once.
                        DDNode<SDDEdge> intersectionResult = ((SDDLevel)node1Edges[edge1Index].SDDLabelNode.Level).Intersect(node1Edges[edge1Index].SDDLabelNode, node2Edges[edge2Index].SDDLabelNode);
                        if (intersectionResult != ((SDDLevel)intersectionResult.Level).ParentSddGraph.TerminalSddLevel.TerminalZero) {
                            // Values under the shared label reach both targets, so their edge
                            // points to the union of the two targets.
                            DDNode<SDDEdge> SDDResult = LowerSddLevel.Union(node1Edges[edge1Index].Node, node2Edges[edge2Index].Node);
                            if (SDDResult != ((SDDLevel)SDDResult.Level).ParentSddGraph.TerminalSddLevel.TerminalZero) {
                                SDDEdge resultEdge = SDDEdge.Create(SDDResult, intersectionResult);
                                bool edgeInserted = false;
                                for (int existingEdgeIndex = 0; existingEdgeIndex < edges.Count; existingEdgeIndex++) {
                                    if (edges[existingEdgeIndex].Node == resultEdge.Node) {
                                        edges[existingEdgeIndex] = SDDEdge.Create(edges[existingEdgeIndex].Node, ((SDDLevel)edges[existingEdgeIndex].SDDLabelNode.Level).Union(edges[existingEdgeIndex].SDDLabelNode, resultEdge.SDDLabelNode));
                                        edgeInserted = true;
                                        ValidateEdgeList(edges);
                                        break;
                                    }
                                }
                                if (!edgeInserted) {
                                    edges.Add(resultEdge);
                                    ValidateEdgeList(edges);
                                }
                                // The shared label part is now covered by the merged edge, so it
                                // is removed from node1's label; without this the leftover pass
                                // would add it again with the node1 target alone.
                                DDNode<SDDEdge> node1Diff = ((SDDLevel)node1Edges[edge1Index].SDDLabelNode.Level).Minus(node1Edges[edge1Index].SDDLabelNode, intersectionResult);
                                // The shortened edge replaces the original in the working list, so
                                // later node2 edges are matched against what remains.
                                node1Edges[edge1Index] = SDDEdge.Create(node1Edges[edge1Index].Node, node1Diff);
                                // The same part is removed from the node2 edge, so the final pass
                                // over node2Edges adds only labels that no node1 edge shares.
                                DDNode<SDDEdge> node2Diff = ((SDDLevel)node2Edges[edge2Index].SDDLabelNode.Level).Minus(node2Edges[edge2Index].SDDLabelNode, intersectionResult);
                                node2Edges[edge2Index] = SDDEdge.Create(node2Edges[edge2Index].Node, node2Diff);
                            }
                        }
                    } else {
                        DDNode<MDDEdge> intersectionResult = ((MDDLevel)node1Edges[edge1Index].MDDLabelNode.Level).Intersect(node1Edges[edge1Index].MDDLabelNode, node2Edges[edge2Index].MDDLabelNode);
                        if (intersectionResult != ((MDDLevel)intersectionResult.Level).ParentMddGraph.TerminalMddLevel.TerminalZero) {
                            DDNode<SDDEdge> SDDResult = LowerSddLevel.Union(node1Edges[edge1Index].Node, node2Edges[edge2Index].Node);
                            if (SDDResult != ((SDDLevel)SDDResult.Level).ParentSddGraph.TerminalSddLevel.TerminalZero) {
                                SDDEdge resultEdge = SDDEdge.Create(SDDResult, intersectionResult);
                                bool edgeInserted = false;
                                for (int existingEdgeIndex = 0; existingEdgeIndex < edges.Count; existingEdgeIndex++) {
                                    if (edges[existingEdgeIndex].Node == resultEdge.Node) {
                                        edges[existingEdgeIndex] = SDDEdge.Create(edges[existingEdgeIndex].Node, ((MDDLevel)edges[existingEdgeIndex].MDDLabelNode.Level).Union(edges[existingEdgeIndex].MDDLabelNode, resultEdge.MDDLabelNode));
                                        edgeInserted = true;
                                        ValidateEdgeList(edges);
                                        break;
                                    }
                                }
                                if (!edgeInserted) {
                                    edges.Add(resultEdge);
                                    ValidateEdgeList(edges);
                                }
                                DDNode<MDDEdge> node1Diff = ((MDDLevel)node1Edges[edge1Index].MDDLabelNode.Level).Minus(node1Edges[edge1Index].MDDLabelNode, intersectionResult);
                                node1Edges[edge1Index] = SDDEdge.Create(node1Edges[edge1Index].Node, node1Diff);
                                DDNode<MDDEdge> node2Diff = ((MDDLevel)node2Edges[edge2Index].MDDLabelNode.Level).Minus(node2Edges[edge2Index].MDDLabelNode, intersectionResult);
                                node2Edges[edge2Index] = SDDEdge.Create(node2Edges[edge2Index].Node, node2Diff);
                            }
                        }
                    }
                }
                // After all node2 edges have been tried, any label left on this node1 edge belongs
                // to node1 alone and keeps its original target.
                ValidateEdgeList(edges);
                if (ParentSddGraph.LevelInHierarchy > 1) {
                    // The remainder is added with the same merge-by-target rule, so the result
                    // still has one edge per target.
                    if (!node1Edges[edge1Index].IsEmpty) {
                        bool edgeInserted = false;
                        for (int existingEdgeIndex = 0; existingEdgeIndex < edges.Count; existingEdgeIndex++) {
                            if (edges[existingEdgeIndex].Node == node1Edges[edge1Index].Node) {
                                edges[existingEdgeIndex] = SDDEdge.Create(edges[existingEdgeIndex].Node, ((SDDLevel)edges[existingEdgeIndex].SDDLabelNode.Level).Union(edges[existingEdgeIndex].SDDLabelNode, node1Edges[edge1Index].SDDLabelNode));
                                edgeInserted = true;
                                ValidateEdgeList(edges);
                                break;
                            }
                        }
                        if (!edgeInserted) {
                            edges.Add(node1Edges[edge1Index]);
                            ValidateEdgeList(edges);
                        }
                    }
                } else {
                    if (!node1Edges[edge1Index].IsEmpty) {
                        bool edgeInserted = false;
                        for (int existingEdgeIndex = 0; existingEdgeIndex < edges.Count; existingEdgeIndex++) {
                            if (edges[existingEdgeIndex].Node == node1Edges[edge1Index].Node) {
                                edges[existingEdgeIndex] = SDDEdge.Create(edges[existingEdgeIndex].Node, ((MDDLevel)edges[existingEdgeIndex].MDDLabelNode.Level).Union(edges[existingEdgeIndex].MDDLabelNode, node1Edges[edge1Index].MDDLabelNode));
                                edgeInserted = true;
                                ValidateEdgeList(edges);
                                break;
                            }
                        }
                        if (!edgeInserted) {
                            edges.Add(node1Edges[edge1Index]);
                            ValidateEdgeList(edges);
                        }
                    }
                }
    
            }

            // The remainders of node2's edges are added only once every node1 edge has been
            // processed, since each node1 edge may shorten any node2 label.
            if (ParentSddGraph.LevelInHierarchy > 1) {
                for (int edge2Index = 0; edge2Index < node2Edges.Count; edge2Index++) {
                    if (!node2Edges[edge2Index].IsEmpty) {
                        bool edgeInserted = false;
                        for (int existingEdgeIndex = 0; existingEdgeIndex < edges.Count; existingEdgeIndex++) {
                            if (edges[existingEdgeIndex].Node == node2Edges[edge2Index].Node) {
                                edges[existingEdgeIndex] = SDDEdge.Create(edges[existingEdgeIndex].Node, ((SDDLevel)edges[existingEdgeIndex].SDDLabelNode.Level).Union(edges[existingEdgeIndex].SDDLabelNode, node2Edges[edge2Index].SDDLabelNode));
                                edgeInserted = true;
                                ValidateEdgeList(edges);
                                break;
                            }
                        }
                        if (!edgeInserted) {
                            edges.Add(node2Edges[edge2Index]);
                            ValidateEdgeList(edges);
                        }
                    }
                }
            } else {
                for (int edge2Index = 0; edge2Index < node2Edges.Count; edge2Index++) {
                    if (!node2Edges[edge2Index].IsEmpty) {
                        bool edgeInserted = false;
                        for (int existingEdgeIndex = 0; existingEdgeIndex < edges.Count; existingEdgeIndex++) {
                            if (edges[existingEdgeIndex].Node == node2Edges[edge2Index].Node) {
                                edges[existingEdgeIndex] = SDDEdge.Create(edges[existingEdgeIndex].Node, ((MDDLevel)edges[existingEdgeIndex].MDDLabelNode.Level).Union(edges[existingEdgeIndex].MDDLabelNode, node2Edges[edge2Index].MDDLabelNode));
                                edgeInserted = true;
                                ValidateEdgeList(edges);
                                break;
                            }
                        }
                        if (!edgeInserted) {
                            edges.Add(node2Edges[edge2Index]);
                            ValidateEdgeList(edges);
                        }
                    }
                }
            }

            // The union of two non-empty nodes can not be empty.
            if (edges.Count == 0) {
                // Both operands are non-empty here, so an empty edge list means the splitting lost
                // values.
                throw new Exception("Something went wrong");
            }

            // We should sort the edges
            edges.Sort();
            
            // Unlike Intersect and Minus, every edge is copied here, with no IsEmpty filter.
            int destEdgeIndex = 0;
            for (int edgeIndex = 0; edgeIndex < edges.Count; edgeIndex++) {
                resultNode[destEdgeIndex++] = edges[edgeIndex];
            }
            if (resultNode.OutgoingEdges.Count == 0) {
                throw new Exception("Something went wrong");
            }
            // The built node becomes the canonical node for its content.
            resultNode = CheckIn(resultNode, false);
            unionCache.Add(unorderedPair, resultNode);

            ValidateNode(resultNode);

            return resultNode;
        }

        /// <summary>
        /// Computes the set difference node1 minus node2 at this level. For each node1 edge, every
        /// label part it shares with a node2 edge keeps only the values of its target not in that
        /// node2 edge's target, and the shared part is then removed from the node1 label. What
        /// remains of the label keeps its original target. Example: node1 {1,2}-&gt;A, node2
        /// {2}-&gt;B gives {2}-&gt;(A−B), if that is non-zero, and {1}-&gt;A.
        /// </summary>
        public override DDNode<SDDEdge> Minus(DDNode<SDDEdge> node1, DDNode<SDDEdge> node2) {

            // If the first operand is missing then the result will be a terminal zero,
            // if the second one is missing then the result will be the first one.
            if (node1 == null) {
                // Nothing minus anything is empty.
                return ParentSddGraph.TerminalSddLevel.TerminalZero;
            } else {
                if (node2 == null) {
                    // Subtracting nothing leaves node1 unchanged.
                    return node1;
                }
            }

            // One of the operands is not checked in -> illegal operation
            if (!node1.IsCheckedIn || !node2.IsCheckedIn) {
                throw new ArgumentException("Minus operation on nodes that are not checked in.");
            }

            // Operands are belonging to different graphs -> illegal operation
            if ((node1.ParentGraph != node2.ParentGraph) || (node1.ParentGraph != ParentGraph)) {
                throw new NotSupportedException("The nodes are not in the appropriate graph.");
            }

            // If one of the operands is terminal zero then the result will be the first one.
            if (node1 == ParentSddGraph.TerminalSddLevel.TerminalZero || node2 == ParentSddGraph.TerminalSddLevel.TerminalZero) {
                // If node2 is terminal zero nothing is removed; if node1 is terminal zero it is
                // returned, which is already the empty result.
                return node1;
            }


            // Check levels, should be both in this level.
            if (node1.Level != this || node2.Level != this)
                throw new NotSupportedException();
            
            // If the two nodes are the same, then the difference is empty.
            if (node1 == node2) {
                // A set minus itself is empty, and canonical nodes make identity mean equal
                // content.
                return ParentSddGraph.TerminalSddLevel.TerminalZero;
            }

            // See if the node pair is in the cache, and if so, return the result.
            Tuple<DDNode<SDDEdge>, DDNode<SDDEdge>> pair = new Tuple<DDNode<SDDEdge>, DDNode<SDDEdge>>(node1, node2);
            DDNode<SDDEdge> resultInCache;
            // The key is ordered, so (a, b) and (b, a) are cached separately.
            if (minusCache.TryGetValue(pair, out resultInCache)) {
                return resultInCache;
            }

            // Check nodes
            ValidateNode(node1);
            ValidateNode(node2);

            DDNode<SDDEdge> resultNode = DDNode<SDDEdge>.Create();

            List<SDDEdge> node1Edges = new List<SDDEdge>(node1.OutgoingEdges);
            List<SDDEdge> node2Edges = new List<SDDEdge>(node2.OutgoingEdges);
            List<SDDEdge> edges = new List<SDDEdge>();

            // Cheking all combinations (n * m) for each other.
            for (int edge1Index = 0; edge1Index < node1Edges.Count; edge1Index++) {
                // Each node1 edge is tried against every node2 edge, and its label shrinks as
                // parts are handled.
                for (int edge2Index = 0; edge2Index < node2Edges.Count; edge2Index++) {
                    if (ParentSddGraph.LevelInHierarchy > 1) {
                        // An edge of node1 identical to an edge of node2 (same target and same
                        // label node) is removed outright, since every value it carries is
                        // subtracted.
                        if (node1Edges[edge1Index].Node == node2Edges[edge2Index].Node) {
                            if (node1Edges[edge1Index].SDDLabelNode == node2Edges[edge2Index].SDDLabelNode) {

                                // The removed edge is replaced by one with terminal-zero target
                                // and terminal-zero label, which the final passes then skip as
                                // empty.
                                node1Edges[edge1Index] = SDDEdge.Create(ParentSddGraph.TerminalSddLevel.TerminalZero,
                                    ((SDDLevel)node1Edges[edge1Index].SDDLabelNode.Level).ParentSddGraph.TerminalSddLevel.TerminalZero
                                    );
                                // Skips the label-overlap work for this pair; the next node2 edge
                                // sees the zero-labelled edge.
                                continue;
                            }
                        }
                        {
                            // The label part shared with the node2 edge; only values under it can
                            // be removed by that edge.
                            DDNode<SDDEdge> intersectionResult = ((SDDLevel)node1Edges[edge1Index].SDDLabelNode.Level).Intersect(node1Edges[edge1Index].SDDLabelNode, node2Edges[edge2Index].SDDLabelNode);
                            if (intersectionResult != ((SDDLevel)intersectionResult.Level).ParentSddGraph.TerminalSddLevel.TerminalZero) {
                                // Under the shared label, node2 removes its target's values from
                                // node1's target; an empty difference means that label part
                                // vanishes.
                                DDNode<SDDEdge> SDDResult = LowerSddLevel.Minus(node1Edges[edge1Index].Node, node2Edges[edge2Index].Node);
                                if (SDDResult != ((SDDLevel)SDDResult.Level).ParentSddGraph.TerminalSddLevel.TerminalZero) {
                                    SDDEdge resultEdge = SDDEdge.Create(SDDResult, intersectionResult);
                                    // Adding new edge to the list of the edges.
                                    bool edgeInserted = false;
                                    for (int existingEdgeIndex = 0; existingEdgeIndex < edges.Count; existingEdgeIndex++) {
                                        // Try to find same destination edge in the list of edges.
                                        // If we found such then make the union of the edges, othervise add a new edge to
                                        // the list.
                                        if (edges[existingEdgeIndex].Node == resultEdge.Node) {
                                            edges[existingEdgeIndex] = SDDEdge.Create(edges[existingEdgeIndex].Node, ((SDDLevel)edges[existingEdgeIndex].SDDLabelNode.Level).Union(edges[existingEdgeIndex].SDDLabelNode, resultEdge.SDDLabelNode));
                                            edgeInserted = true;
                                            ValidateEdgeList(edges);
                                            break;
                                        }
                                    }
                                    if (!edgeInserted) {
                                        edges.Add(resultEdge);
                                        ValidateEdgeList(edges);
                                    }
                                }
                                // The shared part is removed from node1's label whether or not its
                                // difference was empty, so the leftover pass does not bring it
                                // back with the full original target.
                                node1Edges[edge1Index] = SDDEdge.Create(node1Edges[edge1Index].Node, ((SDDLevel)node1Edges[edge1Index].SDDLabelNode.Level).Minus(node1Edges[edge1Index].SDDLabelNode, intersectionResult));
                            }
                        }
                    } else {
                        // MDD-label version of the steps above, used at the lowest hierarchy
                        // level.
                        if (node1Edges[edge1Index].Node == node2Edges[edge2Index].Node) {
                            if (node1Edges[edge1Index].MDDLabelNode == node2Edges[edge2Index].MDDLabelNode) {
                                node1Edges[edge1Index] = SDDEdge.Create(ParentSddGraph.TerminalSddLevel.TerminalZero,
                                    ((MDDLevel)node1Edges[edge1Index].MDDLabelNode.Level).ParentMddGraph.TerminalMddLevel.TerminalZero
                                    );
                                continue;
                            }
                        }
                        {
                            DDNode<MDDEdge> intersectionResult = ((MDDLevel)node1Edges[edge1Index].MDDLabelNode.Level).Intersect(node1Edges[edge1Index].MDDLabelNode, node2Edges[edge2Index].MDDLabelNode);
                            if (intersectionResult != ((MDDLevel)intersectionResult.Level).ParentMddGraph.TerminalMddLevel.TerminalZero) {
                                DDNode<SDDEdge> SDDResult = LowerSddLevel.Minus(node1Edges[edge1Index].Node, node2Edges[edge2Index].Node);
                                if (SDDResult != ((SDDLevel)SDDResult.Level).ParentSddGraph.TerminalSddLevel.TerminalZero) {
                                    SDDEdge resultEdge = SDDEdge.Create(SDDResult, intersectionResult);
                                    bool edgeInserted = false;
                                    for (int existingEdgeIndex = 0; existingEdgeIndex < edges.Count; existingEdgeIndex++) {
                                        if (edges[existingEdgeIndex].Node == resultEdge.Node) {
                                            edges[existingEdgeIndex] = SDDEdge.Create(edges[existingEdgeIndex].Node, ((MDDLevel)edges[existingEdgeIndex].MDDLabelNode.Level).Union(edges[existingEdgeIndex].MDDLabelNode, resultEdge.MDDLabelNode));
                                            edgeInserted = true;
                                            ValidateEdgeList(edges);
                                            break;
                                        }
                                    }
                                    if (!edgeInserted) {
                                        edges.Add(resultEdge);
                                        ValidateEdgeList(edges);
                                    }
                                }
                                node1Edges[edge1Index] = SDDEdge.Create(node1Edges[edge1Index].Node, ((MDDLevel)node1Edges[edge1Index].MDDLabelNode.Level).Minus(node1Edges[edge1Index].MDDLabelNode, intersectionResult));
                            }
                        }
                    }
                }
            }

            // Label parts of node1 that no node2 edge touched survive with their original target;
            // node2 edges contribute nothing here.
            if (ParentSddGraph.LevelInHierarchy > 1) {
                for (int edge1Index = 0; edge1Index < node1Edges.Count; edge1Index++) {
                    if (!node1Edges[edge1Index].IsEmpty) {
                        bool edgeInserted = false;
                        for (int existingEdgeIndex = 0; existingEdgeIndex < edges.Count; existingEdgeIndex++) {
                            if (edges[existingEdgeIndex].Node == node1Edges[edge1Index].Node) {
                                edges[existingEdgeIndex] = SDDEdge.Create(edges[existingEdgeIndex].Node, ((SDDLevel)edges[existingEdgeIndex].SDDLabelNode.Level).Union(edges[existingEdgeIndex].SDDLabelNode, node1Edges[edge1Index].SDDLabelNode));
                                edgeInserted = true;
                                ValidateEdgeList(edges);
                                break;
                            }
                        }
                        if (!edgeInserted) {
                            ValidateEdgeList(edges);
                            edges.Add(node1Edges[edge1Index]);
                        }
                    }
                }
            } else {
                for (int edge1Index = 0; edge1Index < node1Edges.Count; edge1Index++) {
                    if (!node1Edges[edge1Index].IsEmpty) {
                        bool edgeInserted = false;
                        for (int existingEdgeIndex = 0; existingEdgeIndex < edges.Count; existingEdgeIndex++) {
                            if (edges[existingEdgeIndex].Node == node1Edges[edge1Index].Node) {
                                edges[existingEdgeIndex] = SDDEdge.Create(edges[existingEdgeIndex].Node, ((MDDLevel)edges[existingEdgeIndex].MDDLabelNode.Level).Union(edges[existingEdgeIndex].MDDLabelNode, node1Edges[edge1Index].MDDLabelNode));
                                edgeInserted = true;
                                ValidateEdgeList(edges);
                                break;
                            }
                        }
                        if (!edgeInserted) {
                            ValidateEdgeList(edges);
                            edges.Add(node1Edges[edge1Index]);
                        }
                    }
                }
            }
            // If there is no result in the difference than return that node is
            // Empty node.
            if (edges.Count == 0) {
                // Every value was removed, so the result is the empty set, cached for this ordered
                // pair.
                minusCache.Add(pair, ParentSddGraph.TerminalSddLevel.TerminalZero);
                return ParentSddGraph.TerminalSddLevel.TerminalZero;
            }

            // We should sort the edges
            edges.Sort();

            // Leave out the empty edges.
            int destEdgeIndex = 0;
            // As in Intersect, sorted non-empty edges are written to consecutive keys.
            for (int edgeIndex = 0; edgeIndex < edges.Count; edgeIndex++) {
                if (!edges[edgeIndex].IsEmpty) {
                    resultNode[destEdgeIndex++] = edges[edgeIndex];
                }
            }
            if (resultNode.OutgoingEdges.Count == 0) {
                minusCache.Add(pair, ParentSddGraph.TerminalSddLevel.TerminalZero);
                return ParentSddGraph.TerminalSddLevel.TerminalZero;
            }
            // The built node becomes the canonical node for its content.
            resultNode = CheckIn(resultNode, false);
            minusCache.Add(pair, resultNode);

            ValidateNode(resultNode);

            return resultNode;
        }

        /// <summary>
        /// True when every indexed edge up to CurrentMaximalKey has a null or terminal-zero target;
        /// null targets count as absent, not as live edges.
        /// </summary>
        private bool AllEdgesGoesToTerminalZero(DDNode<SDDEdge> nodeToCheckIn) {
            SDDTerminalNode terminalZero = ParentSddGraph.TerminalSddLevel.TerminalZero;
            for (int i = 0; i <= nodeToCheckIn.CurrentMaximalKey; i++) {
                // The first live target found ends the scan with false.
                if (nodeToCheckIn[i].Node != terminalZero) {
                    if (nodeToCheckIn[i].Node != null) {
                        return false;
                    }
                }
            }
            return true;
        }

        private void InvalidateIntersectionCache() {
            intersectionCache.Clear();
        }

        private void InvalidateUnionCache() {
            unionCache.Clear();
        }

        private void InvalidateMinusCache() {
            minusCache.Clear();
        }

        /// <summary>
        /// For internal purposes only
        /// </summary>
        /// <param name="node"></param>
        private void ValidateNode(DDNode<SDDEdge> node) {
        }

        private void ValidateEdgeList(List<SDDEdge> edges) {
        }
    }
}
