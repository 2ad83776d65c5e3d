/*
 * A decision-diagram node stores outgoing edges by integer key, takes an id from a counter, and
 * has a level that can be set only once. A check-in flag freezes its edges. Before check-in,
 * equality and hash come from the edge contents; once two nodes of the same graph are both checked
 * in, equality becomes reference identity. Keys beyond the stored list read as default edges.
 */
using System;
using System.Collections.Generic;

namespace ZetaModelChecker.DecisionDiagrams.DD
{
      public class DDNode<EdgeType> : IDisposable where EdgeType : struct
      {
            #region INITIALIZATION

            protected DDNode()
            {
                  level = null;
                  edges = new List<EdgeType>();
                  id = GetNextId();
                  checkedIn = false;
                  hash = 0;
            }

            #endregion

            #region FIELDS

            /// <summary>
            /// Static fields are separate per closed generic type, so each edge type numbers its
            /// nodes from 1 independently.
            /// </summary>
            private static ulong lastId;

            private bool checkedIn;
            private List<EdgeType> edges;
            /// <summary>
            /// 0 means not yet computed; any edge write resets it.
            /// </summary>
            private int hash;
            private ulong id;
            private DDLevel level;

            #endregion

            #region PROPERTIES
            /// <summary>
            /// Returns 0 both for an empty node and for a node with one edge, so key loops always
            /// visit key 0.
            /// </summary>
            public int CurrentMaximalKey => Math.Max(0, edges.Count - 1);

            public ulong Id => id;

            public bool IsCheckedIn
            {
                  get { return checkedIn; }
                  internal set { checkedIn = value; }
            }

            public virtual bool IsTerminal => false;

            public DDLevel Level
            {
                  get { return level; }
                  // The level may be assigned once and only to a non-null level; any other
                  // assignment throws.
                  internal set
                  {
                        if (level == null && value != null)
                              level = value;
                        else
                              throw new NotSupportedException();
                  }
            }

            public IReadOnlyList<EdgeType> OutgoingEdges
            {
                  get { return edges; }
            }

            /// <summary>
            /// Requires Level to have been set.
            /// </summary>
            public DDGraph ParentGraph => level.ParentGraph;

            public EdgeType this[int key]
            {
                  get
                  {
                        if (edges.Count <= key)
                              return default(EdgeType);
                        return edges[key];
                  }
                  set
                  {
                        if (checkedIn)
                              throw new NotSupportedException(
                                 "Modifying the edges of a checked in decision diagram node is not supported.");
                        hash = 0;
                        // Writing past the end pads with default edges: with 2 edges, setting key
                        // 4 adds 4 - 2 + 1 = 3 edges, giving 5.
                        if (edges.Count <= key)
                              edges.AddRange(new EdgeType[key - edges.Count + 1]);
                        edges[key] = value;
                  }
            }

            #endregion

            #region PUBLIC FUNCTIONS

            public void Dispose()
            {
            }

            public override bool Equals(object obj)
            {
                  var other = obj as DDNode<EdgeType>;
                  if (other != null)
                  {
                        if (IsCheckedIn && other.IsCheckedIn && ParentGraph == other.ParentGraph)
                              return ReferenceEquals(this, other);

                        // Compares up to the larger maximal key and reads missing keys as default
                        // edges, so trailing default edges do not make two nodes differ.
                        for (var i = 0; i <= Math.Max(CurrentMaximalKey, other.CurrentMaximalKey); i++)
                              if (!this[i].Equals(other[i]))
                                    return false;
                        return true;
                  }
                  return false;
            }

            public override int GetHashCode()
            {
                  // Computed lazily: edges hashing 1 and 2 give ((31 + 1) * 31 + 2) * 31 = 30814.
                  // A computed value of 0 is recomputed on every call.
                  if (hash == 0)
                  {
                        hash = 31;
                        for (var i = 0; i <= CurrentMaximalKey; i++)
                        {
                              hash += this[i].GetHashCode();
                              hash *= 31;
                        }
                  }
                  return hash;
            }
            #endregion

            #region INTERNAL HELPERS

            /// <summary>
            /// The constructor is protected, so code in this assembly creates plain nodes through
            /// this factory.
            /// </summary>
            internal static DDNode<EdgeType> Create()
            {
                  return new DDNode<EdgeType>();
            }

            #endregion

            #region PRIVATE HELPERS

            private static ulong GetNextId()
            {
                  lastId++;
                  return lastId;
            }

            public override string ToString()
            {
                  return id.ToString();
            }
            #endregion
      }
}
