/*
 * Bottom level of an MDD, holding the two terminal nodes and giving set operations for terminals.
 * A null operand counts as the empty set. When either operand is non-terminal, the call is passed
 * to that node's own variable level. Once both operands are terminals, the result follows Boolean
 * logic on terminal one and zero. There are no caches to clear.
 */
namespace ZetaModelChecker.DecisionDiagrams.MDD
{
    using System;

    using ZetaModelChecker.DecisionDiagrams.DD;

    public class MDDTerminalLevel : MDDLevel
    {
        private MDDTerminalNode terminalOneNode;

        private MDDTerminalNode terminalZeroNode;

        public MDDTerminalLevel(MDDGraph parentGraph)
            : base(parentGraph)
        {
            // Fixed at 0, so the first variable level above it is numbered 1 by the LowerMddLevel
            // setter.
            this.levelNumber = 0;
            this.CreateTerminalNodes();
        }

        /// <summary>
        /// A terminal level has nothing below it: the getter always returns null and assignment
        /// throws.
        /// </summary>
        public override MDDLevel LowerMddLevel
        {
            get
            {
                return null;
            }

            set
            {
                throw new NotSupportedException("No LowerMddLevel for terminal level.");
            }
        }

        public MDDTerminalNode TerminalOne
        {
            get
            {
                return this.terminalOneNode;
            }
        }

        public MDDTerminalNode TerminalZero
        {
            get
            {
                return this.terminalZeroNode;
            }
        }

        /// <summary>
        /// Null on either side gives terminal zero. The first operand is tested first for being
        /// non-terminal, and the call then goes to that node's level. With two terminals, only
        /// terminal one with terminal one gives terminal one.
        /// </summary>
        public override DDNode<MDDEdge> Intersect(DDNode<MDDEdge> node1, DDNode<MDDEdge> node2)
        {
            if (node1 == null || node2 == null)
            {
                return this.TerminalZero;
            }

            if (node1.IsTerminal == false)
            {
                return (node1.Level as MDDVariable).Intersect(node1, node2);
            }

            if (node2.IsTerminal == false)
            {
                return (node2.Level as MDDVariable).Intersect(node1, node2);
            }

            if (node1.Level != this || node2.Level != this)
            {
                throw new NotSupportedException();
            }

            if (node1.ParentGraph != this.ParentGraph || node1.ParentGraph != this.ParentGraph)
            {
                throw new NotSupportedException();
            }

            if (node1 == this.TerminalOne && node2 == this.TerminalOne)
            {
                return this.TerminalOne;
            }

            return this.TerminalZero;
        }

        public override void InvalidateCaches()
        {
        }

        /// <summary>
        /// Null on one side returns the other operand, and two nulls give terminal zero. With two
        /// terminals, terminal one on either side gives terminal one.
        /// </summary>
        public override DDNode<MDDEdge> Union(DDNode<MDDEdge> node1, DDNode<MDDEdge> node2)
        {
            if (node1 == null && node2 == null)
            {
                return this.TerminalZero;
            }

            if (node1 == null)
            {
                return node2;
            }

            if (node2 == null)
            {
                return node1;
            }

            if (node1 != null && node2 != null)
            {
                if (node1.IsTerminal == false)
                {
                    return (node1.Level as MDDVariable).Union(node1, node2);
                }

                if (node2.IsTerminal == false)
                {
                    return (node2.Level as MDDVariable).Union(node1, node2);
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

            if (node1 == this.TerminalOne || node2 == this.TerminalOne)
            {
                return this.TerminalOne;
            }

            return this.TerminalZero;
        }

        /// <summary>
        /// A null left operand gives terminal zero and a null right one returns the left. A
        /// non-terminal left operand is handed to its level. With two terminals, only terminal one
        /// minus terminal zero gives terminal one.
        /// </summary>
        public override DDNode<MDDEdge> Minus(DDNode<MDDEdge> node1, DDNode<MDDEdge> node2)
        {
            if (node1 == null)
            {
                return this.TerminalZero;
            }

            if (node2 == null)
            {
                return node1;
            }

            if (node1.IsTerminal == false)
            {
                return (node1.Level as MDDVariable).Minus(node1, node2);
            }

            if (node2.IsTerminal == false)
            {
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

            if (node1 == this.TerminalOne && node2 == this.TerminalZero)
            {
                return this.TerminalOne;
            }

            return this.TerminalZero;
        }

        /// <summary>
        /// Called once from the constructor; these two instances are the only terminals this level
        /// hands out.
        /// </summary>
        private void CreateTerminalNodes()
        {
            this.terminalZeroNode = new MDDTerminalNode(this, false);
            this.terminalOneNode = new MDDTerminalNode(this, true);
        }
    }
}
