/*
 * Lists the value tuples encoded by an MDD or SDD node. It recurses to the terminals and memoizes
 * each non-terminal node's list in per-instance caches, so one enumerator reuses work across calls
 * and returns the cached lists themselves. Null stands for no tuples; the true terminal yields a
 * single empty tuple that callers extend.
 */
using System.Collections.Generic;
using System.Linq;
using ZetaModelChecker.DecisionDiagrams.DD;
using ZetaModelChecker.DecisionDiagrams.MDD;
using ZetaModelChecker.DecisionDiagrams.SDD;

namespace ZetaModelChecker.DecisionDiagrams.DecisionDiagrams.Common
{
   public class EncodedTuplesEnumerator
   {
      public List<List<int>> Enumerate(DDNode<SDDEdge> node)
      {
         if (node == null)
            return null;
         // A false terminal gives null and a true terminal gives one empty tuple; terminal results
         // are not cached.
         if (node.IsTerminal)
            return ((SDDTerminalNode) node).Data ? new List<List<int>> {new List<int>()} : null;
         var result = new List<List<int>>();
         if (sddCache.TryGetValue(node, out result))
            return result;

         result = new List<List<int>>();
         for (var i = 0; i < node.OutgoingEdges.Count; i++)
         {
            var current = Enumerate(node.OutgoingEdges[i].Node);
            // Each edge's label is itself a diagram, SDD or MDD, and is enumerated with the
            // matching overload.
            var labelData = node.OutgoingEdges[i].isLabeledWithSdd()
                               ? Enumerate(node.OutgoingEdges[i].SDDLabelNode)
                               : Enumerate(node.OutgoingEdges[i].MDDLabelNode);
            if (current != null && labelData != null)
            {
               // Every target tuple is joined with every label tuple, target part first: targets
               // [0] and [1] with label [2] give [0, 2] and [1, 2].
               var combination =
                  current.SelectMany(cd => labelData, (cd, ld) => new List<int>(cd.Concat(ld)));
               result.AddRange(combination);
            }
         }
         sddCache.Add(node, result);
         return result;
      }

      public List<List<int>> Enumerate(DDNode<MDDEdge> node)
      {
         if (node == null)
            return null;
         if (node.IsTerminal)
            return ((MDDTerminalNode) node).Data ? new List<List<int>> {new List<int>()} : null;

         var result = new List<List<int>>();
         if (mddCache.TryGetValue(node, out result))
            return result;

         result = new List<List<int>>();
         for (var i = 0; i < node.OutgoingEdges.Count; i++)
         {
            var current = Enumerate(node.OutgoingEdges[i].Node);
            // An edge whose target enumerates to null contributes nothing.
            if (current != null)
               foreach (var item in current)
               {
                  var combination = new List<int>();
                  // The edge index is prepended: index 2 with child tuple [1, 0] gives [2, 1, 0].
                  combination.Add(i);
                  combination.AddRange(item);
                  result.Add(combination);
               }
         }
         mddCache.Add(node, result);
         return result;
      }

      Dictionary<DDNode<SDDEdge>, List<List<int>>> sddCache =
         new Dictionary<DDNode<SDDEdge>, List<List<int>>>();

      Dictionary<DDNode<MDDEdge>, List<List<int>>> mddCache =
         new Dictionary<DDNode<MDDEdge>, List<List<int>>>();
   }
}
