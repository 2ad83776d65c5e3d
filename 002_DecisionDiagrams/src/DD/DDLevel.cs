/*
 * Abstract decision-diagram level with links to its neighbours and a height number. Above and
 * Below compare the heights of two levels in the same graph, with larger numbers being higher.
 */
using System;

namespace ZetaModelChecker.DecisionDiagrams.DD
{
      public abstract class DDLevel
      {
            public abstract DDGraph ParentGraph { get; }

            public abstract DDLevel LowerLevel { get; }

            public abstract DDLevel UpperLevel { get; }

            protected const int LEVEL_NOT_SET = -1;
            /// <summary>
            /// Height of the level, -1 until it is placed in a stack; the EDD terminal level sets
            /// 0.
            /// </summary>
            public int levelNumber = LEVEL_NOT_SET;

            public abstract void InvalidateCaches();

            public bool Above(DDLevel level)
            {
                  if (ParentGraph != level.ParentGraph)
                        throw new ArgumentException("Tho DD levels not in the same graph cannot be compared.");

                  // An unplaced level is neither above nor below anything, so both methods return
                  // false; placed levels numbered 3 and 1 give 3 above 1.
                  if (levelNumber == LEVEL_NOT_SET || level.levelNumber == LEVEL_NOT_SET)
                        return false;

                  return levelNumber > level.levelNumber;
            }

            public bool Below(DDLevel level)
            {
                  if (ParentGraph != level.ParentGraph)
                        throw new ArgumentException("Tho DD levels not in the same graph cannot be compared.");

                  if (levelNumber == LEVEL_NOT_SET || level.levelNumber == LEVEL_NOT_SET)
                        return false;

                  return levelNumber < level.levelNumber;
            }
      }
}
