/*
 * Builds and reads a multi-valued decision diagram over a fixed number of variables. The levels
 * list has the terminal level at index 0 and variable k at index k, so the top variable is the
 * last entry. A tuple becomes a single path, built from terminal one upward with each node checked
 * in at its level. Tuple sets are built by folding such paths together with the top level's Union.
 * Reading walks from a root down to terminal one, gathers key sequences, and sorts them.
 */
namespace ZetaModelChecker.DecisionDiagrams.MDD
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using ZetaModelChecker.DecisionDiagrams.DD;

    public class MDDGraph : DDGraph, IDDSet<DDNode<MDDEdge>>
    {
        /// <summary>
        /// Assigned only in CreateLevels; NumberOfLevels, TopMddLevel and InvalidateCaches all read
        /// it.
        /// </summary>
        private List<MDDLevel> levels;

        private MDDTerminalLevel terminalLevel;

        public MDDGraph(int numberOfVariables)
            : base(numberOfVariables)
        {
        }

        public override int NumberOfLevels
        {
            get
            {
                return this.levels.Count;
            }
        }

        public override DDLevel TerminalLevel
        {
            get
            {
                return this.TerminalMddLevel;
            }
        }

        public MDDTerminalLevel TerminalMddLevel
        {
            get
            {
                return this.terminalLevel;
            }
        }

        public override DDLevel TopLevel
        {
            get
            {
                return this.TopMddLevel;
            }
        }

        public MDDLevel TopMddLevel
        {
            get
            {
                return this.levels[this.levels.Count - 1];
            }
        }

        public static DDNode<MDDEdge> CreateNonterminalNode()
        {
            return DDNode<MDDEdge>.Create();
        }

        /// <summary>
        /// A null root means the empty set, so the path alone is returned. Otherwise the path is
        /// merged into the existing diagram by the top level's Union.
        /// </summary>
        public DDNode<MDDEdge> AddTupleToDD(int[] tuple, DDNode<MDDEdge> rootNode)
        {
            DDNode<MDDEdge> tupleDD = this.RepresentTupleByPath(tuple);

            if (rootNode == null)
            {
                return tupleDD;
            }
            else
            {
                return this.TopMddLevel.Union(tupleDD, rootNode);
            }
        }

        /// <summary>
        /// Folds the tuples one at a time into a running root; an empty list returns null rather
        /// than a terminal node.
        /// </summary>
        public DDNode<MDDEdge> BuildDDFromTuples(IList<int[]> tuples)
        {
            DDNode<MDDEdge> rootNode = null;

            foreach (int[] tuple in tuples)
            {
                rootNode = this.AddTupleToDD(tuple, rootNode);
            }

            return rootNode;
        }

        public IList<int[]> GetTuplesOrdered(DDNode<MDDEdge> rootNode)
        {
            // Collection starts from an empty path at the root; a null root or terminal zero
            // yields an empty list.
            List<int[]> tuples = GetElementsAsTuples(new int[0], rootNode);
            tuples.Sort(new TupleComparer());
            return tuples;
        }

        public override void InvalidateCaches()
        {
            foreach (MDDLevel level in this.levels)
            {
                level.InvalidateCaches();
            }
        }

        /// <summary>
        /// Builds bottom-up: the last tuple element labels the edge at level 1 and the first at
        /// level tuple.Length. For example, {2,5} gives a level 1 node with key 5 to terminal one,
        /// under a level 2 node with key 2. A tuple shorter than NumberOfVariables roots the path
        /// below the top.
        /// </summary>
        public DDNode<MDDEdge> RepresentTupleByPath(int[] tuple)
        {
            if (tuple.Length > this.NumberOfVariables)
            {
                throw new ArgumentException();
            }

            DDNode<MDDEdge> currentNode = this.TerminalMddLevel.TerminalOne;
            for (int levelNumber = 1; levelNumber <= tuple.Length; levelNumber++)
            {
                DDNode<MDDEdge> newNode = CreateNonterminalNode();
                newNode[tuple[tuple.Length - levelNumber]] = MDDEdge.Create(currentNode);
                // Check-in may return an existing equal node, so the next level links to the
                // canonical instance.
                currentNode = (this.levels[levelNumber] as MDDVariable).CheckIn(newNode);
            }

            return currentNode;
        }

        /// <summary>
        /// Variable levels are chained in order through LowerMddLevel, which also numbers them one
        /// above the level below: 1, 2 and so on.
        /// </summary>
        protected override void CreateLevels(int numberOfVariables)
        {
            this.levels = new List<MDDLevel>();
            this.terminalLevel = new MDDTerminalLevel(this);
            this.levels.Add(this.terminalLevel);

            MDDLevel previousLevel = this.terminalLevel;
            for (int levelNumber = 1; levelNumber <= numberOfVariables; levelNumber++)
            {
                MDDVariable variable = new MDDVariable(this);
                variable.LowerMddLevel = previousLevel;
                this.levels.Add(variable);
                previousLevel = variable;
            }
        }

        /// <summary>
        /// Depth-first from the top down, appending each key taken, so paths come out in tuple
        /// order, first element first. Reaching terminal one records the path. A null target
        /// records nothing.
        /// </summary>
        private List<int[]> GetElementsAsTuples(int[] path, DDNode<MDDEdge> node)
        {
            if (node == null || node == this.TerminalMddLevel.TerminalZero)
            {
                return new List<int[]>();
            }

            List<int[]> tuples = new List<int[]>();

            if (node == this.TerminalMddLevel.TerminalOne)
            {
                tuples.Add(path);
                return tuples;
            }

            // Only terminal one and terminal zero are expected as terminals here; any other
            // terminal throws.
            if (node.IsTerminal)
            {
                throw new Exception();
            }

            for (int i = 0; i <= node.CurrentMaximalKey; i++)
            {
                MDDEdge edge = node[i];

                // Keys leading to terminal zero are skipped; each other key extends a copy of the
                // path, so sibling branches do not share arrays.
                if(edge.Node != this.TerminalMddLevel.TerminalZero)
                {
                    List<int> dim = new List<int>(path);
                    dim.Add(i);

                    tuples.AddRange(GetElementsAsTuples(dim.ToArray(), node[i].Node));
                }
            }

            return tuples;
        }
    }
}
