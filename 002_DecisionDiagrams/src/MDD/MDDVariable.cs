/*
 * Keeps one MDD level: a table of canonical nodes plus cached set operations on them. CheckIn
 * turns a freshly built node into the level's canonical node. It collapses empty nodes to terminal
 * zero and reuses an existing equivalent node. Intersect, Union and Minus combine two nodes key by
 * key through LowerMddLevel, build a new node from the non-zero results, check it in, and memoize
 * it per argument pair. Cached results stay until InvalidateCaches clears all three caches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZetaModelChecker.DecisionDiagrams.Common;
using ZetaModelChecker.DecisionDiagrams.DD;

namespace ZetaModelChecker.DecisionDiagrams.MDD
{
	public class MDDVariable : MDDLevel
	{
		/// <summary>
		/// Canonical node table: key and value are the same node, so a lookup with an equal but
		/// separate node returns the stored instance; equality is decided by DDNode's Equals and
		/// GetHashCode.
		/// </summary>
		protected Dictionary<DDNode<MDDEdge>, DDNode<MDDEdge>> nodes = new Dictionary<DDNode<MDDEdge>, DDNode<MDDEdge>>();

		/// <summary>
		/// Intersection and union are commutative, so their caches use an unordered pair: (a, b)
		/// and (b, a) share one entry.
		/// </summary>
		private Dictionary<NodeNodeUnorderedPair<MDDEdge>, DDNode<MDDEdge>> intersectionCache = new Dictionary<NodeNodeUnorderedPair<MDDEdge>, DDNode<MDDEdge>>();
		private Dictionary<NodeNodeUnorderedPair<MDDEdge>, DDNode<MDDEdge>> unionCache = new Dictionary<NodeNodeUnorderedPair<MDDEdge>, DDNode<MDDEdge>>();
		/// <summary>
		/// Minus is not commutative, so its cache key is an ordered tuple and a \ b is stored apart
		/// from b \ a.
		/// </summary>
		private Dictionary<Tuple<DDNode<MDDEdge>, DDNode<MDDEdge>>, DDNode<MDDEdge>> minusCache = new Dictionary<Tuple<DDNode<MDDEdge>, DDNode<MDDEdge>>, DDNode<MDDEdge>>();

		public MDDVariable(MDDGraph parentGraph) : base(parentGraph)
		{ }

		/// <summary>
		/// Retrieves the MDD node of this level that is equivalent to the given node, if it exists.
		/// Otherwise, this node becomes checked in on this level and set as the ancestor for all equivalent nodes in the future.
		/// </summary>
		/// <param name="nodeToCheckIn"></param>
		/// <returns>The DD node equivalent to the given one that has been checked in on this level.</returns>
		/// <exception cref="System.ArgumentNullException">The given node is null.</exception>
		public DDNode<MDDEdge> CheckIn(DDNode<MDDEdge> nodeToCheckIn, bool disposeIfNotNeeded = false)
		{
			if (nodeToCheckIn == null)
			{
				throw new ArgumentNullException();
			}

			//Is terminal 0?
			if (AllEdgesGoesToTerminalZero(nodeToCheckIn))
			{
				if (disposeIfNotNeeded)
				{
					nodeToCheckIn.Dispose();
				}
				return ParentMddGraph.TerminalMddLevel.TerminalZero;
			}

			// An equivalent node already exists, so the stored one is returned and each distinct
			// node keeps a single instance on this level; the argument is disposed only when the
			// caller asks for it.
			if (nodes.ContainsKey(nodeToCheckIn))
			{
				DDNode<MDDEdge> retVal = nodes[nodeToCheckIn];
				if (disposeIfNotNeeded)
				{
					nodeToCheckIn.Dispose();
				}
				return retVal;
			}

			// Level is set before the skip check below, because that check reaches this level's
			// LowerLevel through the node's own Level.
			nodeToCheckIn.Level = this;
			nodeToCheckIn.IsCheckedIn = true;

			//Check for level skips
			for (int i = 0; i <= nodeToCheckIn.CurrentMaximalKey; i++)
			{
				if (nodeToCheckIn[i].Node != null)
				{
					if (nodeToCheckIn[i].Node != ParentMddGraph.TerminalMddLevel.TerminalZero)
					{
						if (nodeToCheckIn.Level.LowerLevel != nodeToCheckIn[i].Node.Level)
						{
							throw new System.NotSupportedException("Level skips are only supported to terminal zero in MDDs.");
						}
					}
				}
			}

			nodes.Add(nodeToCheckIn, nodeToCheckIn);
			return nodeToCheckIn;
		}

		public override DDNode<MDDEdge> Intersect(DDNode<MDDEdge> node1, DDNode<MDDEdge> node2)
		{
			// A null argument stands for the empty set here, so the intersection is terminal zero.
			if (node1 == null || node2 == null)
			{
				return ParentMddGraph.TerminalMddLevel.TerminalZero;
			}

			if (!node1.IsCheckedIn || !node2.IsCheckedIn)
			{
				throw new System.ArgumentException("Intersecting nodes that are not checked in.");
			}

			if (node1.ParentGraph != node2.ParentGraph || node1.ParentGraph != ParentGraph)
			{
				throw new System.NotSupportedException("The nodes are not in the appropriate graph.");
			}

			// Intersecting with the empty set gives the empty set, and this is the only case where
			// an operand need not lie on this level.
			if (node1 == ParentMddGraph.TerminalMddLevel.TerminalZero || node2 == ParentMddGraph.TerminalMddLevel.TerminalZero)
			{
				return ParentMddGraph.TerminalMddLevel.TerminalZero;
			}

			if (node1.Level != this || node2.Level != this)
			{
				throw new System.NotSupportedException();
			}

			if (node1.Level != node2.Level)
			{
				throw new ArgumentException("Level skip not to terminal node");
			}

			NodeNodeUnorderedPair<MDDEdge> lookup = new NodeNodeUnorderedPair<MDDEdge>(node1, node2);
			DDNode<MDDEdge> retVal;
			if (intersectionCache.TryGetValue(lookup, out retVal))
			{
				return retVal;
			}

			retVal = DDNode<MDDEdge>.Create();

			// Combines edge by edge up to the larger maximal key, intersecting each pair one level
			// down; results equal to terminal zero are left out so the new node keeps only
			// non-empty edges. For example, if key 0 intersects to zero and key 2 does not, the
			// result holds an edge only at key 2.
			for (int i = 0; i <= System.Math.Max(node1.CurrentMaximalKey, node2.CurrentMaximalKey); i++)
			{
				MDDEdge nextEdge = LowerMddLevel.Intersect(node1[i], node2[i]);
				if (nextEdge.Node != ParentMddGraph.TerminalMddLevel.TerminalZero)
				{
					retVal[i] = nextEdge;
				}
			}
			// CheckIn canonicalises the result, so an all-zero result becomes terminal zero and a
			// duplicate resolves to the existing node; the cache then stores that canonical node.
			retVal = CheckIn(retVal, false);

			intersectionCache.Add(lookup, retVal);

			return retVal;
		}

		public override void InvalidateCaches()
		{
			InvalidateUnionCache();
			InvalidateIntersectionCache();
			InvalidateMinusCache();
		}

		public override DDNode<MDDEdge> Union(DDNode<MDDEdge> node1, DDNode<MDDEdge> node2)
		{
			// Null arguments are treated as empty: two nulls give terminal zero, and one null
			// gives the other argument unchanged.
			if ((node1 == null) && (node2 == null))
			{
				return ParentMddGraph.TerminalMddLevel.TerminalZero;
			}

			if (node1 == null)
			{
				return node2;
			}

			if (node2 == null)
			{
				return node1;
			}
			if (!node1.IsCheckedIn || !node2.IsCheckedIn)
			{
				throw new System.ArgumentException("Union operation on nodes that are not checked in.");
			}

			if (node1.ParentGraph != node2.ParentGraph || node1.ParentGraph != ParentGraph)
			{
				throw new System.NotSupportedException("The nodes are not in the appropriate graph.");
			}

			// Terminal zero is the identity for union, so the other operand is returned without
			// building a node.
			if (node1 == ParentMddGraph.TerminalMddLevel.TerminalZero)
			{
				return node2;
			}
			if (node2 == ParentMddGraph.TerminalMddLevel.TerminalZero)
			{
				return node1;
			}

			if (node1.Level != this || node2.Level != this)
			{
				throw new System.NotSupportedException();
			}


			NodeNodeUnorderedPair<MDDEdge> lookup = new NodeNodeUnorderedPair<MDDEdge>(node1, node2);
			DDNode<MDDEdge> retVal;
			if (unionCache.TryGetValue(lookup, out retVal))
			{
				return retVal;
			}

			retVal = DDNode<MDDEdge>.Create();

			for (int i = 0; i <= System.Math.Max(node1.CurrentMaximalKey, node2.CurrentMaximalKey); i++)
			{
				// Same edge-wise scheme as Intersect, with union one level down and zero results
				// dropped.
				MDDEdge nextEdge = LowerMddLevel.Union(node1[i], node2[i]);
				if (nextEdge.Node != ParentMddGraph.TerminalMddLevel.TerminalZero)
				{
					retVal[i] = nextEdge;
				}
			}
			retVal = CheckIn(retVal, false);
			
			unionCache.Add(lookup, retVal);
			return retVal;
		}

		public override DDNode<MDDEdge> Minus(DDNode<MDDEdge> node1, DDNode<MDDEdge> node2)
		{
			// A null minuend gives the empty set; a null subtrahend removes nothing.
			if (node1 == null)
			{
				return ParentMddGraph.TerminalMddLevel.TerminalZero;
			}
			if (node2 == null)
			{
				return node1;
			}

			if (!node1.IsCheckedIn || !node2.IsCheckedIn)
			{
				throw new System.ArgumentException("Minus operation on nodes that are not checked in.");
			}

			if (node1.ParentGraph != node2.ParentGraph || node1.ParentGraph != ParentGraph)
			{
				throw new System.NotSupportedException("The nodes are not in the appropriate graph.");
			}

			// If either side is terminal zero, node1 is the answer: zero minus anything is zero,
			// and anything minus zero is itself.
			if (node1 == ParentMddGraph.TerminalMddLevel.TerminalZero || node2 == ParentMddGraph.TerminalMddLevel.TerminalZero)
			{
				return node1;
			}
			// A set minus itself is empty, so no recursion is needed.
			if (node1 == node2)
			{
				return ParentMddGraph.TerminalMddLevel.TerminalZero;
			}

			if (node1.Level != this || node2.Level != this)
			{
				throw new System.NotSupportedException();
			}

			Tuple<DDNode<MDDEdge>, DDNode<MDDEdge>> lookup = new Tuple<DDNode<MDDEdge>, DDNode<MDDEdge>>(node1, node2);
			DDNode<MDDEdge> retVal;
			if (minusCache.TryGetValue(lookup, out retVal))
			{
				return retVal;
			}

			retVal = DDNode<MDDEdge>.Create();

			// Iterates only over node1's keys, since the result cannot contain anything node1
			// lacks. Keys up to node2's maximal key are subtracted one level down and dropped if
			// they become zero; keys above it have nothing to subtract and are copied. For
			// example, with node1 keys 0..3 and node2 keys 0..1, keys 2 and 3 are copied
			// unchanged.
			for (int i = 0; i <= node1.CurrentMaximalKey; i++)
			{
				MDDEdge nextEdge;
				if (i <= node2.CurrentMaximalKey)
				{
					if (node1[i].Node != ParentMddGraph.TerminalMddLevel.TerminalZero)
					{
						nextEdge = LowerMddLevel.Minus(node1[i], node2[i]);
						if (nextEdge.Node == ParentMddGraph.TerminalMddLevel.TerminalZero)
						{
							continue;
						}
						retVal[i] = nextEdge;
					}
				}
				else
				{
					if (node1[i].Node != ParentMddGraph.TerminalMddLevel.TerminalZero)
					{
						retVal[i] = node1[i];
					}
				}
			}
			retVal = CheckIn(retVal, false);

			minusCache.Add(lookup, retVal);
			return retVal;
		}

		private bool AllEdgesGoesToTerminalZero(DDNode<MDDEdge> nodeToCheckIn)
		{
			// A node with no outgoing edges counts as empty; below, null edges are skipped, so
			// only a non-null target other than terminal zero makes the node non-empty.
			if (nodeToCheckIn.OutgoingEdges.Count == 0)
			{
				return true;
			}
			var terminalZero = ParentMddGraph.TerminalMddLevel.TerminalZero;
			for (int i = 0; i <= nodeToCheckIn.CurrentMaximalKey; i++)
			{
				if (nodeToCheckIn[i].Node != null)
				{
					if (nodeToCheckIn[i].Node != terminalZero)
					{
						return false;
					}
				}
			}
			return true;
		}

		private void InvalidateIntersectionCache()
		{
			intersectionCache.Clear();
		}

		private void InvalidateUnionCache()
		{
			unionCache.Clear();
		}

		private void InvalidateMinusCache()
		{
			minusCache.Clear();
		}
	}
}
