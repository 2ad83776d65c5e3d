/*
 * Represents the bottom level of an SDD graph, which holds the two terminal nodes (zero and one)
 * created in the constructor. Its Intersect, Union and Minus first resolve null operands as the
 * empty set. They then pass any pair containing a non-terminal node on to that node's SDDVariable
 * level. They only evaluate the boolean table themselves once both operands are terminals of this
 * level. When both operands are non-terminal, the first operand's level handles the pair. The
 * level keeps no caches, so invalidation does nothing.
 */
using System;
using System.Linq;

namespace ZetaModelChecker.DecisionDiagrams.SDD
{
    public class SDDTerminalLevel : SDDLevel
    {
        /// <summary>
        /// Both terminals are created once per level, and operations return these exact instances
        /// and test against them with ==.
        /// </summary>
        private SDDTerminalNode terminalOneNode;
        private SDDTerminalNode terminalZeroNode;

        public SDDTerminalLevel(SDDGraph parentGraph)
            : base(parentGraph)
        {
            levelNumber = 0;
            // The terminals are built here, so TerminalOne and TerminalZero are non-null as soon
            // as the level exists.
            CreateTerminalNodes();
        }

        /// <summary>
        /// The terminal level ends the level chain: reading gives null and assigning throws.
        /// </summary>
        public override SDDLevel LowerSddLevel
        {
            get
            {
                return null;
            }
            set
            {
                throw new NotSupportedException("No LowerSDDLevel for terminal level.");
            }
        }

        public SDDTerminalNode TerminalOne
        {
            get
            {
                return this.terminalOneNode;
            }
        }

        public SDDTerminalNode TerminalZero
        {
            get
            {
                return this.terminalZeroNode;
            }
        }

        public override DD.DDNode<SDDEdge> Intersect(DD.DDNode<SDDEdge> node1, DD.DDNode<SDDEdge> node2)
        {
            if (node1 == null || node2 == null)
            {
                // bottom case: there were no models which can be contained in both predicates
                return TerminalZero;
            }
            // unfold smaller nodes first:
            if (!node1.IsTerminal)
            {
                // The cast assumes every non-terminal node sits on an SDDVariable level; any other
                // level type makes it throw InvalidCastException.
                return ((SDDVariable)node1.Level).Intersect(node1, node2);
            }
            if (!node2.IsTerminal)
            {
                return ((SDDVariable)node2.Level).Intersect(node1, node2);
            }
            // This point is reached only with two terminal nodes, and terminals belonging to
            // another level are rejected.
            if (node1.Level != this || node2.Level != this)
            {
                throw new NotSupportedException();
            }
            if (node1.ParentGraph != this.ParentGraph || node1.ParentGraph != this.ParentGraph)
            {
                throw new NotSupportedException();
            }
            // two terminals finally - find result
            if (node1 == TerminalOne && node2 == TerminalOne)
            {
                // This is a boolean AND: only One with One gives One, while One with Zero, for
                // example, falls through to Zero.
                return TerminalOne;
            }
            return TerminalZero;
        }

        public override void InvalidateCaches()
        {
            //nothing to do here
        }

        public override DD.DDNode<SDDEdge> Union(DD.DDNode<SDDEdge> node1, DD.DDNode<SDDEdge> node2)
        {
            // handle trivial unions:
            if (node1 == null && node2 == null)
            {
                // A missing operand acts as the empty set, so the union is the other operand, and
                // two missing operands give Zero.
                return TerminalZero;
            }
            if (node1 == null)
            {
                return node2;
            }
            if (node2 == null)
            {
                return node1;
            }
            // no trivial case - unfold towards terminal-level.
            if (node1 != null && node2 != null)
            {
                if (!node1.IsTerminal)
                {
                    return ((SDDVariable)node1.Level).Union(node1, node2);
                }
                else if (!node2.IsTerminal)
                {
                    return ((SDDVariable)node2.Level).Union(node1, node2);
                }
            }
            if (node1.Level != this || node2.Level != this)
            {
                throw new NotSupportedException();
            }
            if (node1.ParentGraph != this.ParentGraph || node1.ParentGraph != this.ParentGraph)
            {
                throw new NotSupportedException();
            }
            // two terminals finally - find result
            if (node1 == TerminalOne || node2 == TerminalOne)
            {
                // This is a boolean OR: Zero with Zero is the only pair that yields Zero.
                return TerminalOne;
            }
            return TerminalZero;
        }

        public override DD.DDNode<SDDEdge> Minus(DD.DDNode<SDDEdge> node1, DD.DDNode<SDDEdge> node2)
        {
            if (node1 == null)
            {
                // Nothing minus anything is empty, and below, anything minus nothing is returned
                // unchanged.
                return TerminalZero;
            }
            else if (node2 == null)
            {
                return node1;
            }
            else if (!node1.IsTerminal)
            {
                return ((SDDVariable)node1.Level).Minus(node1, node2);
            }
            else if (!node2.IsTerminal)
            {
                // A terminal first operand with a non-terminal second one is returned as is,
                // without descending into node2.
                return node1;
            }
            if (node1.Level != this || node2.Level != this)
            {
                throw new NotSupportedException();
            }
            if (node1.ParentGraph != this.ParentGraph || node1.ParentGraph != this.ParentGraph)
            {
                throw new NotSupportedException();
            }
            // This computes node1 AND NOT node2: One minus Zero is the only pair that keeps One.
            if (node1 == TerminalOne && node2 == TerminalZero)
            {
                return TerminalOne;
            }
            return TerminalZero;//node1 == TerminalOne && node2 == TerminalOne || node1 == TerminalZero
        }

        /// <summary>
        /// Both nodes are tied to this level, which is what the Level checks in the set operations
        /// compare against.
        /// </summary>
        private void CreateTerminalNodes()
        {
            this.terminalZeroNode = new SDDTerminalNode(this, false);
            this.terminalOneNode = new SDDTerminalNode(this, true);
        }
    }
}
