/*
 * Base for one level of an MDD, with links to the levels below and above and to the owning graph.
 * The LowerMddLevel and UpperMddLevel setters keep the two links mirror images of each other.
 * Setting the lower link also numbers this level one above it. The edge-based set operations
 * unwrap the nodes, call the abstract node versions, and wrap the result again.
 */
namespace ZetaModelChecker.DecisionDiagrams.MDD
{
    using ZetaModelChecker.DecisionDiagrams.DD;

    public abstract class MDDLevel : DDLevel
    {
        private MDDLevel lowerLevel;

        private MDDGraph parentGraph;

        private MDDLevel upperLevel;

        public MDDLevel(MDDGraph parentGraph)
        {
            this.parentGraph = parentGraph;
        }

        public override DDLevel LowerLevel
        {
            get
            {
                return this.LowerMddLevel;
            }
        }

        /// <summary>
        /// Returns on assignment of the value already held, which stops the mutual calls between
        /// the two setters.
        /// </summary>
        public virtual MDDLevel LowerMddLevel
        {
            get
            {
                return this.lowerLevel;
            }

            set
            {
                if (this.lowerLevel != value)
                {
                    MDDLevel temp = this.lowerLevel;
                    // The number is cleared first and recomputed only when a lower level exists,
                    // so a detached level has no number.
                    this.levelNumber = LEVEL_NOT_SET;
                    this.lowerLevel = value;

                    if (temp != null)
                    {
                        // Detaching the old lower level goes through its UpperMddLevel setter,
                        // which calls back into this setter with null and so clears lowerLevel;
                        // the next line puts the new value back.
                        temp.UpperMddLevel = null;
                        this.lowerLevel = value;
                    }

                    if (this.lowerLevel != null)
                    {
                        this.levelNumber = this.lowerLevel.levelNumber + 1;
                        // Links the new lower level back to this one; its setter calls here again,
                        // and the equality guard ends the exchange.
                        this.lowerLevel.UpperMddLevel = this;
                    }
                }
            }
        }

        public override DDGraph ParentGraph
        {
            get
            {
                return this.parentGraph;
            }
        }

        public MDDGraph ParentMddGraph
        {
            get
            {
                return this.parentGraph;
            }
        }

        public override DDLevel UpperLevel
        {
            get
            {
                return this.UpperMddLevel;
            }
        }

        public MDDLevel UpperMddLevel
        {
            get
            {
                return this.upperLevel;
            }

            set
            {
                if (this.upperLevel != value)
                {
                    MDDLevel temp = this.upperLevel;
                    this.upperLevel = value;

                    if (temp != null)
                    {
                        temp.LowerMddLevel = null;
                        // Same restore as in LowerMddLevel: the old neighbour's callback set
                        // upperLevel to null.
                        this.upperLevel = value;
                    }

                    if (this.upperLevel != null)
                    {
                        this.upperLevel.LowerMddLevel = this;
                    }
                }
            }
        }

        /// <summary>
        /// Edge overloads carry only the node, since MDDEdge holds nothing else.
        /// </summary>
        public MDDEdge Intersect(MDDEdge edge1, MDDEdge edge2)
        {
            return MDDEdge.Create(this.Intersect(edge1.Node, edge2.Node));
        }
        
        public MDDEdge Union(MDDEdge edge1, MDDEdge edge2)
        {
            return MDDEdge.Create(this.Union(edge1.Node, edge2.Node));
        }

        public MDDEdge Minus(MDDEdge edge1, MDDEdge edge2)
        {
            return MDDEdge.Create(this.Minus(edge1.Node, edge2.Node));
        }

        public abstract DDNode<MDDEdge> Intersect(DDNode<MDDEdge> node1, DDNode<MDDEdge> node2);

        public abstract DDNode<MDDEdge> Union(DDNode<MDDEdge> node1, DDNode<MDDEdge> node2);

        public abstract DDNode<MDDEdge> Minus(DDNode<MDDEdge> node1, DDNode<MDDEdge> node2);
    }
}
