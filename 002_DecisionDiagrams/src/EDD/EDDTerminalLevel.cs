/*
 * Bottom EDD level, numbered 0, owning the zero and one terminal nodes; it has no lower level and
 * no caches. Its OffsetInvariantOperation ends the recursion of variable-level operations: it
 * validates both operands and resolves cases involving the zero terminal. Otherwise it keeps the
 * smaller or larger label on the one terminal.
 */
using System;
using ZetaModelChecker.DecisionDiagrams.DD;
using ZetaModelChecker.DecisionDiagrams.DecisionDiagrams.EDD;

namespace ZetaModelChecker.DecisionDiagrams.EDD
{
      public class EDDTerminalLevel : EDDLevel
      {
            private EDDTerminalNode terminalOneNode;

            private EDDTerminalNode terminalZeroNode;

            public EDDTerminalLevel(EDDGraph parentGraph) : base(parentGraph)
            {
                  // Set before any level links above it, so variable levels stacked on it are
                  // numbered from 1.
                  levelNumber = 0;
                  CreateTerminalNodes();
            }

            /// <summary>
            /// Reading gives null and assigning throws, so the terminal level cannot be placed
            /// above another level.
            /// </summary>
            public override EDDLevel LowerEddLevel
            {
                  get { return null; }
                  set { throw new NotSupportedException("No LowerMddLevel for terminal level."); }
            }

            public EDDTerminalNode TerminalOne => terminalOneNode;

            public EDDTerminalNode TerminalZero => terminalZeroNode;

            public override void InvalidateCaches()
            {
            }

            private void CreateTerminalNodes()
            {
                  terminalZeroNode = new EDDTerminalNode(this, false);
                  terminalOneNode = new EDDTerminalNode(this, true);
            }

            protected internal override EDDEdge OffsetInvariantOperation(EDDEdge left, EDDEdge right,
                EDDOffsetInvariantOperation operation)
            {
                  // Null nodes, as in default edges, stand for the zero terminal.
                  var leftNode = left.Node ?? terminalZeroNode;
                  var rightNode = right.Node ?? terminalZeroNode;
                  // Both operands must be checked in, belong to this graph and sit on this level.
                  if (!leftNode.IsCheckedIn || !rightNode.IsCheckedIn)
                        throw new ArgumentException("Intersecting nodes that are not checked in.");
                  if (leftNode.ParentGraph != rightNode.ParentGraph || leftNode.ParentGraph != ParentGraph)
                        throw new NotSupportedException("The nodes are not in the appropriate graph.");
                  if (leftNode.Level != this || rightNode.Level != this)
                        throw new NotSupportedException();
                  if (operation == EDDOffsetInvariantOperation.IntersectMinimum ||
                      operation == EDDOffsetInvariantOperation.IntersectMaximum)
                  {
                        // Intersecting with the empty set gives the zero terminal with label 0.
                        if (ReferenceEquals(leftNode, terminalZeroNode) || ReferenceEquals(rightNode, terminalZeroNode))
                              return EDDEdge.Create(terminalZeroNode, 0);
                  }
                  else
                  {
                        // Union operations
                        if (ReferenceEquals(leftNode, terminalZeroNode))
                              return right;
                        // A union with the zero terminal returns the other edge exactly as passed,
                        // including its label and possibly a null node.
                        if (ReferenceEquals(rightNode, terminalZeroNode))
                              return left;
                  }
                  // Here neither operand is the zero terminal; for labels 3 and 5, the minimum
                  // operations keep 3 and the maximum operations keep 5.
                  switch (operation)
                  {
                        case EDDOffsetInvariantOperation.DisjointUnion:
                              // Two non-empty operands overlap, which a disjoint union does not
                              // allow.
                              throw new ArgumentException("EDDs are not disjoint.");
                        case EDDOffsetInvariantOperation.UnionMinimum:
                        case EDDOffsetInvariantOperation.IntersectMinimum:
                              return EDDEdge.Create(terminalOneNode, Math.Min(left.Label, right.Label));
                        case EDDOffsetInvariantOperation.UnionMaximum:
                        case EDDOffsetInvariantOperation.IntersectMaximum:
                              return EDDEdge.Create(terminalOneNode, Math.Max(left.Label, right.Label));
                        default: throw new ArgumentException("Unknown operation", "operation");
                  }
            }
      }
}
