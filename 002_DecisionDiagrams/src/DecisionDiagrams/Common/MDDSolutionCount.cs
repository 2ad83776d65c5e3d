/*
 * Counts the paths from an MDD node to the one terminal by summing the counts of its edge targets.
 * Counts are memoized per node within one counter instance and held as doubles.
 */
using System.Collections.Generic;
using ZetaModelChecker.DecisionDiagrams.DD;
using ZetaModelChecker.DecisionDiagrams.MDD;

namespace ZetaModelChecker.DecisionDiagrams.DecisionDiagrams.Common
{
   public class MDDSolutionCount
   {
      public double Count(DDNode<MDDEdge> node)
      {
         if (node == null || node == ((MDDLevel) node.Level).ParentMddGraph.TerminalMddLevel.TerminalZero)
            return 0;
         if (node == ((MDDLevel) node.Level).ParentMddGraph.TerminalMddLevel.TerminalOne)
            return 1;

         double result;
         // On a miss, TryGetValue sets result to 0, which the sum below starts from.
         if (cache.TryGetValue(node, out result))
            return result;

         foreach (var outgoingEdge in node.OutgoingEdges)
         {
            result += Count(outgoingEdge.Node);
         }
         cache.Add(node, result);
         return result;
      }

      Dictionary<DDNode<MDDEdge>, double> cache = new Dictionary<DDNode<MDDEdge>, double>();
   }

   public static class MDDSolutionCounterExtension
   {
      public static double SolutionCount(this DDNode<MDDEdge> node)
      {
         // Each call uses a fresh counter, so nothing is cached between calls.
         return new MDDSolutionCount().Count(node);
      }
   }
}
