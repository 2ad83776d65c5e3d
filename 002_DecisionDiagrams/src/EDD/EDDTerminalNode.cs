/*
 * Terminal EDD node carrying a boolean, created checked in on its level. The zero terminal also
 * equals null and hashes to 0, matching how null nodes stand for zero in edges.
 */
using ZetaModelChecker.DecisionDiagrams.DD;

namespace ZetaModelChecker.DecisionDiagrams.EDD
{
      public class EDDTerminalNode : DDNode<EDDEdge>
      {
            public EDDTerminalNode(EDDTerminalLevel level, bool data)
            {
                  Level = level;
                  this.data = data;
                  IsCheckedIn = true;
            }

            public bool Data => data;

            public override bool IsTerminal => true;

            public override bool Equals(object obj)
            {
                  if (!data && obj == null)
                        return true;
                  return base.Equals(obj);
            }

            public override int GetHashCode()
            {
                  // The one terminal hashes its single default edge slot: (31 + 0) * 31 = 961.
                  if (Data)
                        return base.GetHashCode();
                  return 0;
            }

            #region FIELDS

            private readonly bool data;

            #endregion
      }
}
