/*
 * Abstract EDD level that keeps its upper and lower links consistent in both directions. It offers
 * five binary edge operations, each forwarding to OffsetInvariantOperation with its own operation
 * value, so concrete levels implement them in one place.
 */
using ZetaModelChecker.DecisionDiagrams.DD;
using ZetaModelChecker.DecisionDiagrams.DecisionDiagrams.EDD;

namespace ZetaModelChecker.DecisionDiagrams.EDD
{
      public abstract class EDDLevel : DDLevel
      {
            protected EDDLevel(EDDGraph parentGraph)
            {
                  this.parentGraph = parentGraph;
            }

            public override DDLevel LowerLevel => LowerEddLevel;

            public virtual EDDLevel LowerEddLevel
            {
                  get { return lowerLevel; }
                  set
                  {
                        // The equality guards end the mutual calls between this setter and
                        // UpperEddLevel, which would otherwise recurse without end.
                        if (lowerLevel != value)
                        {
                              EDDLevel previousLower = lowerLevel;
                              // The number is cleared first and is only re-derived if a new lower
                              // level is set.
                              levelNumber = LEVEL_NOT_SET;
                              lowerLevel = value;
                              if (previousLower != null)
                              {
                                    // Detaching the old lower level calls back into this setter
                                    // with null, which clears lowerLevel, so it is assigned again.
                                    previousLower.UpperEddLevel = null;
                                    lowerLevel = value;
                              }
                              if (lowerLevel != null)
                              {
                                    // A lower level numbered 2 makes this level 3; levels above
                                    // this one keep their numbers.
                                    levelNumber = lowerLevel.levelNumber + 1;
                                    // The back link enters UpperEddLevel, whose call back here
                                    // finds the value unchanged and stops.
                                    lowerLevel.UpperEddLevel = this;
                              }
                        }
                  }
            }

            public override DDGraph ParentGraph => parentGraph;

            public EDDGraph ParentEddGraph => parentGraph;

            public override DDLevel UpperLevel => UpperEddLevel;

            public EDDLevel UpperEddLevel
            {
                  get { return upperLevel; }
                  set
                  {
                        if (upperLevel != value)
                        {
                              EDDLevel previousUpper = upperLevel;
                              upperLevel = value;
                              if (previousUpper != null)
                              {
                                    // As in LowerEddLevel, the callback on the old upper level
                                    // nulls upperLevel, hence the second assignment.
                                    previousUpper.LowerEddLevel = null;
                                    upperLevel = value;
                              }
                              if (upperLevel != null)
                                    upperLevel.LowerEddLevel = this;
                        }
                  }
            }

            public EDDEdge DisjoinUnion(EDDEdge left, EDDEdge right)
            {
                  return OffsetInvariantOperation(left, right, EDDOffsetInvariantOperation.DisjointUnion);
            }

            public EDDEdge UnionMinimum(EDDEdge left, EDDEdge right)
            {
                  return OffsetInvariantOperation(left, right, EDDOffsetInvariantOperation.UnionMinimum);
            }

            public EDDEdge UnionMaximum(EDDEdge left, EDDEdge right)
            {
                  return OffsetInvariantOperation(left, right,
                     EDDOffsetInvariantOperation.UnionMaximum);
            }

            public EDDEdge IntersectMinimum(EDDEdge left, EDDEdge right)
            {
                  return OffsetInvariantOperation(left, right, EDDOffsetInvariantOperation.IntersectMinimum);
            }

            public EDDEdge IntersectMaximum(EDDEdge left, EDDEdge right)
            {
                  return OffsetInvariantOperation(left, right, EDDOffsetInvariantOperation.IntersectMaximum);
            }

            /// <summary>
            /// Each concrete level supplies this; the terminal level's version computes leaf
            /// results directly.
            /// </summary>
            protected internal abstract EDDEdge OffsetInvariantOperation(EDDEdge left, EDDEdge right,
                EDDOffsetInvariantOperation operation);

            #region FIELDS

            private EDDLevel lowerLevel;

            private EDDLevel upperLevel;

            private readonly EDDGraph parentGraph;

            #endregion
      }
}
