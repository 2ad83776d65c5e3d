/*
 * Abstract graph of stacked decision-diagram levels. Its constructor calls the subclass's
 * CreateLevels, which runs before the subclass constructor body, so level setup belongs in
 * CreateLevels.
 */
namespace ZetaModelChecker.DecisionDiagrams.DD
{
      public abstract class DDGraph
      {
            public DDGraph(int numberOfVariables)
            {
                  CreateLevels(numberOfVariables);
            }

            public abstract int NumberOfLevels { get; }

            public abstract void InvalidateCaches();

            protected abstract void CreateLevels(int numberOfVariables);

            public abstract DDLevel TerminalLevel { get; }

            public abstract DDLevel TopLevel { get; }

            /// <summary>
            /// The terminal level is counted in NumberOfLevels but is not a variable.
            /// </summary>
            public int NumberOfVariables => NumberOfLevels - 1;
      }
}
