/*
 * Value type for an SDD edge: a target node plus exactly one label, which is either an MDD node or
 * a nested SDD node. The two private constructors, reached through the Create overloads, require
 * both a target and a label and set the other label to null, so an edge's kind is fixed when it is
 * made. Equality, hashing and ordering are driven by the target node.
 */
using System;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;
using ZetaModelChecker.DecisionDiagrams.DD;
using ZetaModelChecker.DecisionDiagrams.MDD;

namespace ZetaModelChecker.DecisionDiagrams.SDD
{
	public struct SDDEdge : IComparable<SDDEdge>
	{
		DDNode<SDDEdge> node;
		DDNode<SDDEdge> sddlabelnode;
		DDNode<MDDEdge> mddlabelnode;

		private SDDEdge(DDNode<SDDEdge> node, DDNode<MDDEdge> labelnode)
		{
			if (labelnode == null)
				throw new ArgumentNullException("labelnode");
			if (node == null)
				throw new ArgumentNullException("node");
			this.node = node;
			this.mddlabelnode = labelnode;
			this.sddlabelnode = null;
		}

		private SDDEdge(DDNode<SDDEdge> node, DDNode<SDDEdge> labelnode)
		{
			if (labelnode == null)
				throw new ArgumentNullException("labelnode");
			if (node == null)
				throw new ArgumentNullException("node");
			this.node = node;
			this.mddlabelnode = null;
			this.sddlabelnode = labelnode;
		}

		/// <summary>
		/// True only when the MDD label is set and the SDD label is not; a default-initialised edge
		/// is neither kind.
		/// </summary>
		public bool isLabeledWithMdd()
		{
			return (mddlabelnode != null) && (sddlabelnode == null);
		}

		public bool isLabeledWithSdd()
		{
			return (sddlabelnode != null) && (mddlabelnode == null);
		}

		public DDNode<SDDEdge> Node
		{
			get
			{
				return this.node;
			}
		}

		public DDNode<MDDEdge> MDDLabelNode
		{
			get
			{
				return mddlabelnode;
			}
			// The assignment is silently ignored unless the edge already carries an MDD label, so
			// the label kind cannot change through this setter.
			set
			{
				if (isLabeledWithMdd())
				{
					mddlabelnode = value;
				}
			}
		}

		public DDNode<SDDEdge> SDDLabelNode
		{
			get
			{
				return sddlabelnode;
			}
			// Ignored on an MDD-labelled edge; otherwise the SDD label is replaced.
			set
			{
				if (!isLabeledWithMdd())
				{
					sddlabelnode = value;
				}
			}
		}

		public static SDDEdge Create(DDNode<SDDEdge> node, DDNode<MDDEdge> labelnode)
		{
			return new SDDEdge(node, labelnode);
		}
		public static SDDEdge Create(DDNode<SDDEdge> node, DDNode<SDDEdge> labelnode)
		{
			return new SDDEdge(node, labelnode);
		}

		public override bool Equals(object obj)
		{
			if ((obj != null) && (obj is SDDEdge))
			{
				SDDEdge other = (SDDEdge)obj;
				if (this.node == null)
				{
					return other.node == null;
				}
				else
				{
					if (isLabeledWithMdd())
					{
						return mddlabelnode.Equals(other.mddlabelnode) && node.Equals(other.node);
					}
					else if (isLabeledWithSdd())
					{
						return sddlabelnode.Equals(other.sddlabelnode) && node.Equals(other.node);
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Hashes only the target node, which agrees with Equals because equal edges always share
		/// their target.
		/// </summary>
		public override int GetHashCode()
		{
			return node == null ? 0 : node.GetHashCode();
		}

		public int CompareTo(SDDEdge other)
		{
			// Edges are ordered by target node Id, and an edge without a target sorts after any
			// edge with one: with this target null and the other set, other.CompareTo(this)
			// returns -1 and its negation gives 1.
			if (this.node == null)
			{
				if (other.node == null) return 0;
				else return -other.CompareTo(this);
			}
			else
			{
				if (other.node == null) return -1;
				return this.node.Id.CompareTo(other.node.Id);
			}
		}


		/// <summary>
		/// Returns true if the represenation of an element set 0 for a element containing MDD graph or empty element set for a set containing MDD graph.
		/// </summary>
		public bool IsEmpty
		{
			// Empty when there is no target, when the target is the SDD terminal zero, or when the
			// label is the terminal zero of the label's own graph, found through the label node's
			// level.
			get
			{
				return node == null || (mddlabelnode != null ?
					(mddlabelnode == ((MDDLevel)mddlabelnode.Level).ParentMddGraph.TerminalMddLevel.TerminalZero || node == ((SDDLevel)node.Level).ParentSddGraph.TerminalSddLevel.TerminalZero) :
					(sddlabelnode == ((SDDLevel)sddlabelnode.Level).ParentSddGraph.TerminalSddLevel.TerminalZero || node == ((SDDLevel)node.Level).ParentSddGraph.TerminalSddLevel.TerminalZero));
			}
		}

		public override string ToString()
		{
			return String.Format("label: {0}, node: {1}", isLabeledWithMdd() ? mddlabelnode.Id : sddlabelnode.Id, node.Id);
		}
	}
}
