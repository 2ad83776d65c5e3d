/*
 * Builds and reads SDD graphs whose levels are stacked from a terminal level at index 0 up to one
 * variable level per variable. Tuples of labels, either MDD nodes or nested SDD nodes, become
 * single paths in RepresentTupleByPath and are merged by union at the top level. GetTuplesOrdered
 * walks every path to terminal one back into tuples and sorts them. The levels list and terminal
 * level stay null until CreateLevels runs, and InvalidateCaches passes the call on to every level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ZetaModelChecker.DecisionDiagrams.Common;
using ZetaModelChecker.DecisionDiagrams.DD;
using ZetaModelChecker.DecisionDiagrams.MDD;

namespace ZetaModelChecker.DecisionDiagrams.SDD
{
	public class SDDGraph : DDGraph
	{
		private int levelInHierarchy;
		List<SDDLevel> levels = null;
		SDDTerminalLevel terminalLevel = null;

		public int LevelInHierarchy
		{
			get { return this.levelInHierarchy; }
		}

		public SDDGraph(int numberOfVariables, int levelInHierarchy)
			: base(numberOfVariables)
		{
			this.levelInHierarchy = levelInHierarchy;
		}

		public override int NumberOfLevels
		{
			get
			{
				return levels.Count;
			}
		}

		public override DDLevel TerminalLevel
		{
			get
			{
				return TerminalSddLevel;
			}
		}

		public SDDTerminalLevel TerminalSddLevel
		{
			get
			{
				return terminalLevel;
			}
		}

		public override DDLevel TopLevel
		{
			get
			{
				return TopSddLevel;
			}
		}

		public SDDLevel TopSddLevel
		{
			get
			{
				// The last list entry is the highest variable level, or the terminal level when
				// there are no variables.
				return levels[levels.Count - 1];
			}
		}

		public static DDNode<SDDEdge> CreateNonterminalNode()
		{
			return DDNode<SDDEdge>.Create();
		}

		public override void InvalidateCaches()
		{
			foreach (SDDLevel level in levels)
			{
				level.InvalidateCaches();
			}
		}

		protected override void CreateLevels(int numberOfVariables)
		{
			levels = new List<SDDLevel>();

			//Create terminalZero and terminalOne
			terminalLevel = new SDDTerminalLevel(this);
			levels.Add(terminalLevel); //Level 0

			// Each new variable level is linked to the one created before it, so
			// levels[i].LowerSddLevel is levels[i - 1].
			SDDLevel oldLevel = terminalLevel;
			for (int i = 1; i <= numberOfVariables; i++)
			{
				SDDVariable variable = new SDDVariable(this);
				variable.LowerSddLevel = oldLevel;
				levels.Add(variable);
				oldLevel = variable;
			}
		}

		public DDNode<SDDEdge> AddTupleToDD(DDNode<MDDEdge>[] tuple, DDNode<SDDEdge> rootNode)
		{
			DDNode<SDDEdge> representation = RepresentTupleByPath(tuple);

			// A null root means nothing has been added yet, so the new path is the whole result.
			if (rootNode == null)
			{
				return representation;
			}

			return TopSddLevel.Union(representation, rootNode);
		}

		public DDNode<SDDEdge> AddTupleToDD(DDNode<SDDEdge>[] tuple, DDNode<SDDEdge> rootNode)
		{
			DDNode<SDDEdge> representation = RepresentTupleByPath(tuple);

			if (rootNode == null)
			{
				return representation;
			}

			return TopSddLevel.Union(representation, rootNode);
		}

		public DDNode<SDDEdge> BuildDDFromTuples(IList<DDNode<MDDEdge>[]> tuples)
		{
			// Starts from null so the first tuple becomes the root; an empty list returns null
			// rather than terminal zero.
			DDNode<SDDEdge> retVal = null;
			foreach (DDNode<MDDEdge>[] tuple in tuples)
			{
				retVal = AddTupleToDD(tuple, retVal);
			}
			return retVal;
		}

		public DDNode<SDDEdge> BuildDDFromTuples(IList<DDNode<SDDEdge>[]> tuples)
		{
			DDNode<SDDEdge> retVal = null;
			foreach (DDNode<SDDEdge>[] tuple in tuples)
			{
				retVal = AddTupleToDD(tuple, retVal);
			}
			return retVal;
		}

		public IList<DDNode<MDDEdge>[]> GetTuplesOrderedMDD(DDNode<SDDEdge> rootNode)
		{
			List<DDNode<MDDEdge>[]> retVal = GetElementsAsTuples(new DDNode<MDDEdge>[0], rootNode);
			retVal.Sort(new SDDTupleComparer<MDDEdge>());
			return retVal;
		}

		public IList<DDNode<SDDEdge>[]> GetTuplesOrderedSDD(DDNode<SDDEdge> rootNode)
		{
			List<DDNode<SDDEdge>[]> retVal = GetElementsAsTuples(new DDNode<SDDEdge>[0], rootNode);
			retVal.Sort(new SDDTupleComparer<SDDEdge>());
			return retVal;
		}

		public DDNode<SDDEdge> RepresentTupleByPath(DDNode<MDDEdge>[] tuple)
		{
			if (tuple.Length > NumberOfVariables)
				throw new ArgumentException();

			// The path is built bottom-up from terminal one: step i puts a single edge at key 0 on
			// level i, labelled with the tuple element counted from the end. For example, with
			// tuple [a, b], level 1 gets label b pointing to terminal one, then level 2 gets label
			// a pointing to that node, so tuple[0] labels the highest level used.
			DDNode<SDDEdge> retVal = TerminalSddLevel.TerminalOne;

			for (int i = 1; i <= tuple.Length; i++)
			{
				DDNode<SDDEdge> node = CreateNonterminalNode();
				node[0] = SDDEdge.Create(retVal, tuple[tuple.Length - i]);
				// Checking in at each step reuses an equal node already on that level; a tuple
				// shorter than the variable count ends below the top level.
				retVal = (levels[i] as SDDVariable).CheckIn(node, false);
			}

			return retVal;
		}

		public DDNode<SDDEdge> RepresentTupleByPath(DDNode<SDDEdge>[] tuple)
		{
			if (tuple.Length > NumberOfVariables)
				throw new ArgumentException();

			// Same bottom-up construction as the MDD-labelled overload, with SDD nodes as labels.
			DDNode<SDDEdge> retVal = TerminalSddLevel.TerminalOne;

			for (int i = 1; i <= tuple.Length; i++)
			{
				DDNode<SDDEdge> node = CreateNonterminalNode();
				node[0] = SDDEdge.Create(retVal, tuple[tuple.Length - i]);
				retVal = (levels[i] as SDDVariable).CheckIn(node, false);
			}

			return retVal;
		}

		private List<DDNode<MDDEdge>[]> GetElementsAsTuples(DDNode<MDDEdge>[] path, DDNode<SDDEdge> node)
		{
			//last node lookup: node == null
			//node is terminal node
			if ((node == null) || (node == TerminalSddLevel.TerminalZero))
			{
				return new List<DDNode<MDDEdge>[]>();
			}

			List<DDNode<MDDEdge>[]> retVal = new List<DDNode<MDDEdge>[]>();
			if (node == TerminalSddLevel.TerminalOne)
			{
				retVal.Add(path);
				return retVal;
			}
			if (node.IsTerminal)
				throw new Exception();
			for (int i = 0; i <= node.CurrentMaximalKey; i++)
			{
				//If not terminal node 0
				if (node[i].Node != TerminalSddLevel.TerminalZero)
				{
					// A fresh copy for each edge keeps sibling branches from sharing one prefix
					// list.
					List<DDNode<MDDEdge>> newPath = new List<DDNode<MDDEdge>>(path);

					newPath.Add(node[i].MDDLabelNode);

					retVal.AddRange(GetElementsAsTuples(newPath.ToArray(), node[i].Node));
				}
			}

			return retVal;
		}

		private List<DDNode<SDDEdge>[]> GetElementsAsTuples(DDNode<SDDEdge>[] path, DDNode<SDDEdge> node)
		{
			//last node lookup: node == null
			//node is terminal node
			if ((node == null) || (node == TerminalSddLevel.TerminalZero))
			{
				return new List<DDNode<SDDEdge>[]>();
			}

			List<DDNode<SDDEdge>[]> retVal = new List<DDNode<SDDEdge>[]>();
			if (node == TerminalSddLevel.TerminalOne)
			{
				retVal.Add(path);
				return retVal;
			}
			if (node.IsTerminal)
				throw new Exception();
			for (int i = 0; i <= node.CurrentMaximalKey; i++)
			{
				//If not terminal node 0
				if (node[i].Node != TerminalSddLevel.TerminalZero)
				{
					List<DDNode<SDDEdge>> newPath = new List<DDNode<SDDEdge>>(path);

					newPath.Add(node[i].SDDLabelNode);

					retVal.AddRange(GetElementsAsTuples(newPath.ToArray(), node[i].Node));
				}
			}

			return retVal;
		}
	}
}
