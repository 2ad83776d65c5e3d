/*
 * Terminal node of an MDD, carrying a Boolean value. Data is true for terminal one and false for
 * terminal zero. It is checked in at construction, so operations that require checked-in nodes
 * accept it directly.
 */
namespace ZetaModelChecker.DecisionDiagrams.MDD
{
    using ZetaModelChecker.DecisionDiagrams.DD;

    public class MDDTerminalNode : DDNode<MDDEdge>
    {
        private bool data;

        public MDDTerminalNode(MDDTerminalLevel level, bool data)
        {
            this.Level = level;
            this.data = data;
            this.IsCheckedIn = true;
        }

        public bool Data
        {
            get
            {
                return this.data;
            }
        }

        public override bool IsTerminal
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Terminal zero also counts as equal to null, matching the treatment of a null node as the
        /// empty set. Otherwise base equality applies.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!this.data && obj == null)
            {
                return true;
            }

            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Terminal zero hashes to 0, the same as a null node in MDDEdge.GetHashCode, so equal
            // values share a hash.
            if (!this.Data)
            {
                return 0;
            }

            return base.GetHashCode();
        }
    }
}
