using System;
using ZetaModelChecker.DecisionDiagrams.Common;
using ZetaModelChecker.DecisionDiagrams.DD;
using ZetaModelChecker.DecisionDiagrams.MDD;

namespace ZetaModelChecker.DecisionDiagrams.SDD
{
	/// <summary>
	/// Base of all SDD levels. Its linking matches MDDLevel: the lower and upper links are kept
	/// mutually consistent.
	/// </summary>
	public abstract class SDDLevel : DDLevel
	{
		private SDDLevel lowerLevel;
		private SDDGraph parentGraph;
		private SDDLevel upperLevel;

		public SDDLevel(SDDGraph parentGraph)
		{
			this.parentGraph = parentGraph;
		}

		public override DDLevel LowerLevel
		{
			get
			{
				return LowerSddLevel;
			}
		}

		public virtual SDDLevel LowerSddLevel
		{
			get
			{
				return lowerLevel;
			}
			set
			{
				if (lowerLevel != value)
				{
					SDDLevel oldLowerLevel = lowerLevel;
					// The number is reset first, then derived as one above the new lower level,
					// e.g. lower 0 gives 1.
					this.levelNumber = LEVEL_NOT_SET;
					this.lowerLevel = value;
					if (oldLowerLevel != null)
					{
						// This call comes back into this setter with null and clears lowerLevel.
						// The next line stores the new value again.
						oldLowerLevel.UpperSddLevel = null;
						lowerLevel = value;
					}
					if (lowerLevel != null)
					{
						this.levelNumber = lowerLevel.levelNumber + 1;
						lowerLevel.UpperSddLevel = this;
					}
				}
			}
		}

		public override DDGraph ParentGraph
		{
			get
			{
				return parentGraph;
			}
		}

		public SDDGraph ParentSddGraph
		{
			get
			{
				return parentGraph;
			}
		}

		public override DDLevel UpperLevel
		{
			get
			{
				return UpperSddLevel;
			}
		}

		public SDDLevel UpperSddLevel
		{
			get
			{
				return upperLevel;
			}
			set
			{
				// Mirror of LowerSddLevel. The new upper level is made to point back down here.
				if (upperLevel != value)
				{
					SDDLevel oldUpperLevel = upperLevel;
					this.upperLevel = value;
					if (oldUpperLevel != null)
					{
						// The callback on the old upper level clears this field, so the new value
						// is reassigned.
						oldUpperLevel.LowerSddLevel = null;
						upperLevel = value;
					}
					if (upperLevel != null)
					{
						upperLevel.LowerSddLevel = this;
					}
				}
			}
		}

		/// <summary>
		/// Operator like in iSAT 3 Paper, defining: R = P \intersect Q
		/// Intersect SDD nodes, labels
		/// </summary>
		/// <param name="node1">Node of MDD P</param>
		/// <param name="node2">Node of MDD Q</param>		
		/// <exception cref="System.ArgumentNullException">If a node is null</exception>
		/// <exception cref="System.ArgumentException">If a node contains edges not pointing on a node on the level of lowerLevel.</exception>		
		/// <returns>Resulting Intersection</returns>
		public abstract DDNode<SDDEdge> Intersect(DDNode<SDDEdge> node1, DDNode<SDDEdge> node2);

		/// <summary>
		/// Operator like in iSAT 3 Paper, defining: R = P \union Q
		/// Union SDD nodes, labels.
		/// Node 1 and 2 may be null, node1 or node2 in comparison to node1 &lt;= node2
		/// </summary>
		/// <param name="node1">Node of P</param>
		/// <param name="node2">Node of Q</param>
		/// <returns>The union node of P and q</returns>
		public abstract DDNode<SDDEdge> Union(DDNode<SDDEdge> node1, DDNode<SDDEdge> node2);

		/// <summary>
		/// Operator like in iSAT 3 Paper, defining: R = P \ Q
		/// Minus of SDD nodes, labels.
		/// Node 1 and 2 may be null, but not both
		/// </summary>
		/// <param name="node1">Node of P</param>
		/// <param name="node2">Node of Q</param>
		/// <returns>The node P \ Q</returns>
		public abstract DDNode<SDDEdge> Minus(DDNode<SDDEdge> node1, DDNode<SDDEdge> node2);
	}
}
