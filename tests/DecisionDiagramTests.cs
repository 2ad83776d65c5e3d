/*
 * Unit tests for decision diagrams. Multi-valued diagrams are checked against LINQ set operations
 * on tuple keys. Set diagrams are labelled either with such diagrams or with other set diagrams.
 * Edge-valued diagrams get their per-tuple values by summing edge labels. Tuples are compared as
 * comma-joined strings sorted ordinally, so every expected array is written in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using ZetaModelChecker.DecisionDiagrams.DD;
using ZetaModelChecker.DecisionDiagrams.DecisionDiagrams.Common;
using ZetaModelChecker.DecisionDiagrams.EDD;
using ZetaModelChecker.DecisionDiagrams.MDD;
using ZetaModelChecker.DecisionDiagrams.SDD;

namespace ZetaModelChecker.Tests
{
    public class DecisionDiagramTests
    {
        private static string Key(IEnumerable<int> tuple) => string.Join(",", tuple);

        /// <summary>
        /// A null enumeration counts as the empty set.
        /// </summary>
        private static string[] Keys(IEnumerable<IEnumerable<int>> tuples) =>
            tuples == null ? new string[0] : tuples.Select(Key).OrderBy(k => k, StringComparer.Ordinal).ToArray();

        private static string[] Set(IEnumerable<string> keys) => keys.Distinct().OrderBy(k => k, StringComparer.Ordinal).ToArray();

        [Fact]
        public void MddOperationsFollowSetSemantics()
        {
            // first and second share 0,1,0 and 1,1,0. So first minus second leaves 0,1,2 and
            // 2,0,1, and second minus first leaves 2,2,2.
            var graph = new MDDGraph(3);
            var first = new[] { new[] { 0, 1, 2 }, new[] { 1, 1, 0 }, new[] { 2, 0, 1 }, new[] { 0, 1, 0 } };
            var second = new[] { new[] { 1, 1, 0 }, new[] { 2, 2, 2 }, new[] { 0, 1, 0 } };
            var a = graph.BuildDDFromTuples(first);
            var b = graph.AddTupleToDD(second[2], graph.AddTupleToDD(second[1], graph.RepresentTupleByPath(second[0])));
            var firstKeys = first.Select(Key).ToList();
            var secondKeys = second.Select(Key).ToList();

            Assert.Equal(Set(firstKeys), graph.GetTuplesOrdered(a).Select(Key).ToArray());
            Assert.Equal(Set(firstKeys.Union(secondKeys)), graph.GetTuplesOrdered(graph.TopMddLevel.Union(a, b)).Select(Key).ToArray());
            Assert.Equal(Set(firstKeys.Intersect(secondKeys)), graph.GetTuplesOrdered(graph.TopMddLevel.Intersect(a, b)).Select(Key).ToArray());
            Assert.Equal(Set(firstKeys.Except(secondKeys)), graph.GetTuplesOrdered(graph.TopMddLevel.Minus(a, b)).Select(Key).ToArray());
            Assert.Equal(Set(secondKeys.Except(firstKeys)), graph.GetTuplesOrdered(graph.TopMddLevel.Minus(b, a)).Select(Key).ToArray());
            // Subtracting a set from itself returns the shared terminal zero. Rebuilding a from
            // the reversed tuples returns the very same node, so the node's identity does not
            // depend on insertion order.
            Assert.Same(graph.TerminalMddLevel.TerminalZero, graph.TopMddLevel.Minus(a, a));
            Assert.Same(a, graph.BuildDDFromTuples(first.Reverse().ToList()));
            Assert.Equal(4, a.SolutionCount());
            Assert.Equal(Set(firstKeys), Keys(new EncodedTuplesEnumerator().Enumerate(a)));
            // A tuple longer than the graph's three variables is rejected.
            Assert.Throws<ArgumentException>(() => graph.RepresentTupleByPath(new[] { 1, 2, 3, 4 }));
        }

        private static string[] Encodings(DDNode<SDDEdge> node) => Keys(new EncodedTuplesEnumerator().Enumerate(node));

        [Fact]
        public void SddWithMddLabelsFollowsSetSemantics()
        {
            var labels = new MDDGraph(2);
            var l1 = labels.BuildDDFromTuples(new[] { new[] { 0, 1 }, new[] { 1, 1 } });
            var l2 = labels.BuildDDFromTuples(new[] { new[] { 2, 0 } });
            var l3 = labels.BuildDDFromTuples(new[] { new[] { 1, 1 } });
            var sdd = new SDDGraph(2, 1);
            // l1 holds 0,1 and 1,1, l2 holds 2,0, and l3 holds 1,1. Because a pairs l1 with l2 and
            // b pairs l3 with l2, they share only the encoding that contains 1,1.
            var a = sdd.BuildDDFromTuples(new List<DDNode<MDDEdge>[]> { new[] { l1, l2 } });
            var b = sdd.BuildDDFromTuples(new List<DDNode<MDDEdge>[]> { new[] { l3, l2 } });
            var c = sdd.AddTupleToDD(new[] { l2, l3 }, null);

            // an encoding lists the lower variable's label first
            Assert.Equal(new[] { "2,0,0,1", "2,0,1,1" }, Encodings(a));
            Assert.Equal(new[] { "2,0,0,1" }, Encodings(sdd.TopSddLevel.Minus(a, b)));
            Assert.Equal(new[] { "2,0,1,1" }, Encodings(sdd.TopSddLevel.Intersect(a, b)));
            var union = sdd.TopSddLevel.Union(a, c);
            Assert.Equal(new[] { "1,1,2,0", "2,0,0,1", "2,0,1,1" }, Encodings(union));
            Assert.Equal(new[] { "1,1,2,0" }, Encodings(sdd.TopSddLevel.Minus(union, a)));
            // an edge without node holds nothing and sorts after the edges with one
            Assert.True(default(SDDEdge).IsEmpty);
            Assert.Equal(new[] { 1, -1 }, new[] { default(SDDEdge).CompareTo(a.OutgoingEdges[0]), a.OutgoingEdges[0].CompareTo(default(SDDEdge)) });
            // Read back as label tuples, the union keeps a's tuple with l1 whole (0,1;1,1 then
            // 2,0), and c reads as l2 then l3. Labels come in the order they were passed in, which
            // is the reverse of the encoding order.
            Assert.Equal(new[] { "0,1;1,1|2,0", "2,0|1,1" }, sdd.GetTuplesOrderedMDD(union)
                .Select(t => string.Join("|", t.Select(label => string.Join(";", labels.GetTuplesOrdered(label).Select(Key)))))
                .OrderBy(k => k, StringComparer.Ordinal).ToArray());
        }

        [Fact]
        public void SddWithSddLabelsFollowsSetSemantics()
        {
            // zero and one are the single-value sets {0} and {1}. x, y and their union xy are
            // one-variable set diagrams over them and serve as labels of the two-variable outer
            // diagram.
            var mdd = new MDDGraph(1);
            var zero = mdd.RepresentTupleByPath(new[] { 0 });
            var one = mdd.RepresentTupleByPath(new[] { 1 });
            var inner = new SDDGraph(1, 1);
            var x = inner.BuildDDFromTuples(new List<DDNode<MDDEdge>[]> { new[] { zero } });
            var y = inner.BuildDDFromTuples(new List<DDNode<MDDEdge>[]> { new[] { one } });
            var xy = inner.TopSddLevel.Union(x, y);
            var outer = new SDDGraph(2, 2);
            // a encodes as 0,0 and 0,1, with x's 0 first. b's tuples (y, x) and (y, y) give 0,1
            // and 1,1, so a and b share only 0,1.
            var a = outer.BuildDDFromTuples(new List<DDNode<SDDEdge>[]> { new[] { xy, x } });
            var b = outer.BuildDDFromTuples(new List<DDNode<SDDEdge>[]> { new[] { y, x }, new[] { y, y } });

            Assert.Equal(new[] { "0,0", "0,1" }, Encodings(a));
            Assert.Equal(new[] { "0,0", "0,1", "1,1" }, Encodings(outer.TopSddLevel.Union(a, b)));
            Assert.Equal(new[] { "0,1" }, Encodings(outer.TopSddLevel.Intersect(a, b)));
            Assert.Equal(new[] { "0,0" }, Encodings(outer.TopSddLevel.Minus(a, b)));
            Assert.Equal(new[] { "1,1" }, Encodings(outer.TopSddLevel.Minus(b, a)));
            // b's two tuples share y in front and merge into one path whose second label is x ∪ y,
            // and that label is the very node xy built earlier.
            var path = Assert.Single(outer.GetTuplesOrderedSDD(b));
            Assert.Same(y, path[0]);
            Assert.Same(xy, path[1]);
        }

        private static DDNode<EDDEdge> EddNode(EDDVariable level, params EDDEdge[] edges)
        {
            // Edge i is the branch for digit i of a tuple, and the node returned by CheckIn is
            // used in place of the local one.
            var node = EDDGraph.CreateNonterminalNode();
            for (int i = 0; i < edges.Length; i++)
                node[i] = edges[i];
            return level.CheckIn(node);
        }

        /// <summary>The value of each tuple that an EDD edge holds: the sum of the labels on its path to terminal one.</summary>
        private static string[] Values(EDDGraph graph, EDDEdge root)
        {
            var values = new List<string>();
            // A path's digits are the edge indices it takes, and its value is the root label plus
            // every edge label on the way. Paths that end at terminal zero or a null node hold
            // nothing. For a, path 01 sums 0 + 1 + 2 = 3.
            void Walk(DDNode<EDDEdge> node, long sum, string path)
            {
                if (node == null || node == graph.TerminalEddLevel.TerminalZero)
                    return;
                if (node == graph.TerminalEddLevel.TerminalOne)
                {
                    values.Add(path + "=" + sum);
                    return;
                }
                for (int i = 0; i < node.OutgoingEdges.Count; i++)
                    Walk(node.OutgoingEdges[i].Node, sum + node.OutgoingEdges[i].Label, path + i);
            }
            Walk(root.Node, root.Label, "");
            return values.OrderBy(v => v, StringComparer.Ordinal).ToArray();
        }

        [Fact]
        public void EddOperationsCombineTheValues()
        {
            var graph = new EDDGraph(2);
            var top = (EDDVariable)graph.TopEddLevel;
            var lower = (EDDVariable)top.LowerEddLevel;
            var terminalOne = graph.TerminalEddLevel.TerminalOne;
            var terminalZero = graph.TerminalEddLevel.TerminalZero;
            // x1 maps 0 to 0 and 1 to 2, while x2 maps 0 to 1 and excludes 1 by pointing at
            // terminal zero.
            var x1 = EddNode(lower, EDDEdge.Create(terminalOne, 0), EDDEdge.Create(terminalOne, 2));
            var x2 = EddNode(lower, EDDEdge.Create(terminalOne, 1), EDDEdge.Create(terminalZero, 0));
            var a = EDDEdge.Create(EddNode(top, EDDEdge.Create(x1, 1), EDDEdge.Create(x2, 3)), 0);
            var b = EDDEdge.Create(EddNode(top, EDDEdge.Create(x2, 0), EDDEdge.Create(x1, 0)), 0);

            // a holds 00 = 1, 01 = 3 and 10 = 3 + 1 = 4. b holds 00 = 1, 10 = 0 and 11 = 2.
            Assert.Equal(new[] { "00=1", "01=3", "10=4" }, Values(graph, a));
            Assert.Equal(new[] { "00=1", "10=0", "11=2" }, Values(graph, b));
            // Unions keep every tuple of either set and take the smaller or larger value where
            // both sets have one, as at 10, where min(4, 0) = 0 and the max is 4. Intersections
            // keep only 00 and 10.
            Assert.Equal(new[] { "00=1", "01=3", "10=0", "11=2" }, Values(graph, top.UnionMinimum(a, b)));
            Assert.Equal(new[] { "00=1", "01=3", "10=4", "11=2" }, Values(graph, top.UnionMaximum(a, b)));
            Assert.Equal(new[] { "00=1", "10=0" }, Values(graph, top.IntersectMinimum(a, b)));
            Assert.Equal(new[] { "00=1", "10=4" }, Values(graph, top.IntersectMaximum(a, b)));
            // A root label of 5 lifts each value of a by 5, so 01 becomes 8, while 00 and 10 keep
            // b's smaller 1 and 0.
            Assert.Equal(new[] { "00=1", "01=8", "10=0", "11=2" }, Values(graph, top.UnionMinimum(EDDEdge.Create(a.Node, 5), b)));

            // onlyFirst holds 00 = 1 and 01 = 3, and onlySecond holds 10 = 2 + 1 = 3, so their
            // union simply merges them. a and b both hold 00 and 10 and are refused.
            var onlyFirst = EDDEdge.Create(EddNode(top, EDDEdge.Create(x1, 1), EDDEdge.Create(terminalZero, 0)), 0);
            var onlySecond = EDDEdge.Create(EddNode(top, EDDEdge.Create(terminalZero, 0), EDDEdge.Create(x2, 2)), 0);
            Assert.Equal(new[] { "00=1", "01=3", "10=3" }, Values(graph, top.DisjoinUnion(onlyFirst, onlySecond)));
            Assert.Contains("not disjoint", Assert.Throws<ArgumentException>(() => top.DisjoinUnion(a, b)).Message);
        }
    }
}
