/*
 * An EDD graph whose CreateLevels, run from the base constructor, puts the terminal level at index
 * 0 and stacks one variable level per variable above it, linking each to the one below. The last
 * list entry is the top level, and InvalidateCaches forwards to every level.
 */
using System.Collections.Generic;
using ZetaModelChecker.DecisionDiagrams.DD;

namespace ZetaModelChecker.DecisionDiagrams.EDD
{
      public class EDDGraph : DDGraph
      {
            public EDDGraph(int numberOfVariables) : base(numberOfVariables)
            {
            }

            public override int NumberOfLevels => levels.Count;

            public override DDLevel TerminalLevel => TerminalEddLevel;

            public EDDTerminalLevel TerminalEddLevel => terminalLevel;

            public override DDLevel TopLevel => TopEddLevel;

            /// <summary>
            /// With zero variables, the top level is the terminal level.
            /// </summary>
            public EDDLevel TopEddLevel => levels[levels.Count - 1];

            /// <summary>
            /// The returned node has no level and is not checked in.
            /// </summary>
            public static DDNode<EDDEdge> CreateNonterminalNode()
            {
                  return DDNode<EDDEdge>.Create();
            }

            public override void InvalidateCaches()
            {
                  foreach (var level in levels)
                        level.InvalidateCaches();
            }

            protected override void CreateLevels(int numberOfVariables)
            {
                  levels = new List<EDDLevel>();
                  terminalLevel = new EDDTerminalLevel(this);
                  levels.Add(terminalLevel);
                  EDDLevel nextLower = terminalLevel;
                  for (var i = 1; i <= numberOfVariables; i++)
                  {
                        var variable = new EDDVariable(this);
                        // Setting the lower link also numbers the level one above the lower level,
                        // so the level at index i gets number i.
                        variable.LowerEddLevel = nextLower;
                        levels.Add(variable);
                        nextLower = variable;
                  }
            }

            #region FIELDS

            private List<EDDLevel> levels;

            private EDDTerminalLevel terminalLevel;

            #endregion
      }
}
