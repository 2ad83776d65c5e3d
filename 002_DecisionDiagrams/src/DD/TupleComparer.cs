/*
 * Orders equal-length integer arrays lexicographically, with the first differing element deciding,
 * so [1, 5] comes before [2, 0]; null arrays or differing lengths throw.
 */
using System;
using System.Collections.Generic;

namespace ZetaModelChecker.DecisionDiagrams.DD
{
      class TupleComparer : IComparer<Int32[]>
      {
            public int Compare(Int32[] x, Int32[] y)
            {
                  if (x == null || y == null)
                        throw new System.ArgumentNullException();
                  if (x.Length != y.Length)
                        throw new System.ArgumentException();
                  for (int i = 0; i < x.Length; i++)
                  {
                        if (x[i] < y[i]) return -1;
                        if (x[i] > y[i]) return 1;
                  }
                  // Arrays whose elements are all equal compare as equal.
                  return 0;
            }
      }

}
