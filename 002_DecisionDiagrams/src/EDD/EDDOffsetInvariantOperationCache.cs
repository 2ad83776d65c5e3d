/*
 * Memoizes one binary EDD operation at one variable level. Each call shifts both edges down by the
 * smaller label, so the cache key holds the two nodes and their non-negative label difference; the
 * shared offset is added back to the stored result. On a miss, the operation is applied key by key
 * through the lower level, child labels are shifted so the smallest becomes 0, and the built node
 * goes through the variable's CheckIn. Null nodes and the zero terminal both count as empty.
 */
using System;
using System.Collections.Generic;
using ZetaModelChecker.DecisionDiagrams.DD;
using ZetaModelChecker.DecisionDiagrams.DecisionDiagrams.EDD;

namespace ZetaModelChecker.DecisionDiagrams.EDD
{
      class EDDOffsetInvariantOperationCache
      {
            readonly EDDVariable variable;
            readonly EDDTerminalNode terminalZero;
            readonly EDDOffsetInvariantOperation operation;

            /// <summary>
            /// Results are stored without the common offset, so pairs that differ only by a shared
            /// shift reuse one entry.
            /// </summary>
            readonly Dictionary<EDDCacheKey, EDDEdge> entries =
                  new Dictionary<EDDCacheKey, EDDEdge>();

            public EDDOffsetInvariantOperationCache(EDDVariable variable, EDDOffsetInvariantOperation operation)
            {
                  this.variable = variable;
                  terminalZero = variable.ParentEddGraph.TerminalEddLevel.TerminalZero;
                  this.operation = operation;
            }

            public void ClearCache()
            {
                  entries.Clear();
            }

            public EDDEdge GetResult(EDDEdge left, EDDEdge right)
            {
                  EDDCacheKey key;
                  long commonOffset;
                  // Left label 5 on node A and right label 8 on node B give key (A, B, 3) and
                  // offset 5. When the left label is larger, the nodes swap so the difference
                  // stays non-negative.
                  if (left.Label <= right.Label)
                  {
                        key = new EDDCacheKey(left.Node, right.Node, right.Label - left.Label);
                        commonOffset = left.Label;
                  }
                  else
                  {
                        key = new EDDCacheKey(right.Node, left.Node, left.Label - right.Label);
                        commonOffset = right.Label;
                  }
                  if (!entries.TryGetValue(key, out EDDEdge value))
                  {
                        value = PerformOperation(key.LeftNode, key.RightNode, key.Offset);
                        entries.Add(key, value);
                  }
                  // A stored result (N, 2) with offset 5 returns (N, 7); an empty result is
                  // returned with its stored label unchanged.
                  if (!IsZero(value.Node))
                        return EDDEdge.Create(value.Node, value.Label + commonOffset);
                  return value;
            }

            EDDEdge PerformOperation(DDNode<EDDEdge> leftNode, DDNode<EDDEdge> rightNode, long offset)
            {
                  // Keys up to the larger maximal key are visited; keys a node lacks read as
                  // default edges with a null node.
                  var maximumKey = Math.Max(leftNode.CurrentMaximalKey, rightNode.CurrentMaximalKey);
                  var checkInNode = EDDGraph.CreateNonterminalNode();
                  // -1 marks that no non-empty child result has been seen yet.
                  long minimumLabel = -1;
                  for (int key = 0; key <= maximumKey; key++)
                  {
                        var leftEdge = leftNode[key];
                        var rightEdge = rightNode[key];
                        // Adding the key's offset puts the right child back on the same base as
                        // the left one.
                        rightEdge = EDDEdge.Create(rightEdge.Node, rightEdge.Label + offset);
                        var value = variable.LowerEddLevel.OffsetInvariantOperation(leftEdge, rightEdge,
                            operation);
                        // Empty child results are not written, leaving that key at its default
                        // edge.
                        if (!IsZero(value.Node))
                        {
                              if (minimumLabel == -1 || minimumLabel > value.Label)
                                    minimumLabel = value.Label;
                              checkInNode[key] = value;
                        }
                  }
                  // Child labels 4 and 7 become 0 and 3, and the removed 4 moves onto the returned
                  // edge's label.
                  if (minimumLabel > 0)
                        for (int key = 0; key <= checkInNode.CurrentMaximalKey; key++)
                              checkInNode[key] = EDDEdge.Create(checkInNode[key].Node,
                                  checkInNode[key].Label - minimumLabel);
                  // The built node is replaced by whatever CheckIn returns, and that is what gets
                  // cached.
                  checkInNode = variable.CheckIn(checkInNode, false);
                  if (!IsZero(checkInNode))
                        return EDDEdge.Create(checkInNode, minimumLabel);
                  // An empty result is the zero terminal with label 0.
                  return EDDEdge.Create(terminalZero, 0);
            }

            bool IsZero(DDNode<EDDEdge> node)
            {
                  return node == null || ReferenceEquals(node, terminalZero);
            }

            /// <summary>
            /// Holds the normalized operand pair with value equality, for use as a dictionary key.
            /// </summary>
            sealed class EDDCacheKey
            {
                  public EDDCacheKey(DDNode<EDDEdge> leftNode, DDNode<EDDEdge> rightNode, long offset)
                  {
                        this.leftNode = leftNode;
                        this.rightNode = rightNode;
                        this.offset = offset;
                  }

                  public DDNode<EDDEdge> LeftNode
                  {
                        get { return leftNode; }
                  }

                  public DDNode<EDDEdge> RightNode
                  {
                        get { return rightNode; }
                  }

                  public long Offset
                  {
                        get { return offset; }
                  }

                  readonly DDNode<EDDEdge> leftNode;

                  readonly DDNode<EDDEdge> rightNode;

                  readonly long offset;

                  bool Equals(EDDCacheKey other)
                  {
                        // With offset 0, neither operand is shifted relative to the other, so
                        // swapped nodes count as the same key.
                        return offset.Equals(other.offset) && (Equals(leftNode, other.leftNode) && Equals(rightNode, other.rightNode) ||
                                                               offset == 0 && Equals(leftNode, other.rightNode) &&
                                                               Equals(rightNode, other.leftNode));
                  }

                  public override bool Equals(object obj)
                  {
                        if (ReferenceEquals(null, obj))
                              return false;
                        if (ReferenceEquals(this, obj))
                              return true;
                        var key = obj as EDDCacheKey;
                        return key != null && Equals(key);
                  }

                  public override int GetHashCode()
                  {
                        unchecked
                        {
                              var hashCode = leftNode != null ? leftNode.GetHashCode() : 0;
                              // XOR of both node hashes is symmetric, which keeps swapped
                              // zero-offset keys on the same hash as Equals requires; otherwise
                              // node order and offset are mixed in with 397.
                              if (offset == 0)
                              {
                                    hashCode ^= rightNode != null ? rightNode.GetHashCode() : 0;
                              }
                              else
                              {
                                    hashCode = (hashCode*397) ^ (rightNode != null ? rightNode.GetHashCode() : 0);
                                    hashCode = (hashCode*397) ^ offset.GetHashCode();
                              }

                              return hashCode;
                        }
                  }
            }
      }
}
