/*
 * Orders equal-length arrays of decision-diagram nodes lexicographically by node Id, so that node
 * tuples can be sorted.
 */
using System;
using System.Collections.Generic;

namespace ZetaModelChecker.DecisionDiagrams.SDD
{
    class SDDTupleComparer<T> : IComparer<DD.DDNode<T>[]> where T : struct
    {
        public int Compare(DD.DDNode<T>[] x, DD.DDNode<T>[] y)
        {
            if (x == null || y == null)
            {
                throw new ArgumentNullException();
            }
            if (x.Length != y.Length)
            {
                throw new ArgumentException();
            }
            // The first differing position decides: Ids [1,5] against [1,7] give -1, and identical
            // Id sequences give 0.
            for (int i = 0; i < x.Length; i++)
            {
                if (x[i].Id < y[i].Id)
                {
                    return -1;
                }
                else if (x[i].Id > y[i].Id)
                {
                    return 1;
                }
            }
            return 0;
        }
    }
}
