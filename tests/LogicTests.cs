/*
 * Tests for the Boolean and LTL expression trees. They cover evaluation of the connectives, the
 * rewriting transformers, equality of nodes, and the LTL parser. The Boolean transformers are
 * checked for meaning, not just shape: each transformed formula is evaluated under every truth
 * assignment of its placeholders and compared with the original. That evaluation uses a local
 * Evaluate subclass that reads placeholder values from a set of true names. Parser tests compare
 * results with hand-built trees, round-trip ToString output back through Parse, and record which
 * tokens reach a caller-supplied atom factory.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using ZetaModelChecker.TemporalLogics.Boolean.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Common.Exceptions;
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;
using ZetaModelChecker.TemporalLogics.LTL;
using ZetaModelChecker.TemporalLogics.LTL.ExpressionTree;
using BooleanTransformers = ZetaModelChecker.TemporalLogics.Boolean.Transformers;
using LtlTransformers = ZetaModelChecker.TemporalLogics.LTL.Transformers;

namespace ZetaModelChecker.Tests
{
    public class LogicTests
    {
        /// <summary>
        /// Shorthand for an unnegated placeholder, used to keep the expected trees short.
        /// </summary>
        private static Placeholder P(string name) => new Placeholder(name);

        /// <summary>Evaluates placeholders by their names under one assignment.</summary>
        private class EvaluateAssignment : BooleanTransformers.Evaluate
        {
            /// <summary>
            /// Holds the names that count as true under the current assignment; any name not in the
            /// set is false.
            /// </summary>
            private readonly ISet<string> trueNames;

            public EvaluateAssignment(ISet<string> trueNames)
            {
                this.trueNames = trueNames;
            }

            /// <summary>
            /// A placeholder's value is set membership compared with Negated by !=, which acts as
            /// XOR. For example, a name in the set with Negated true gives true != true, which is
            /// false. Atoms other than placeholders fall back to the base evaluator.
            /// </summary>
            public override bool Visit(AtomicProposition expression)
            {
                var placeholder = expression as Placeholder;
                if (placeholder == null)
                    return base.Visit(expression);
                return trueNames.Contains(placeholder.Name) != placeholder.Negated;
            }
        }

        /// <summary>
        /// Yields all 2^n subsets of the names. Each integer bits from 0 to 2^n - 1 selects name i
        /// when bit i is set. For ("a", "b"), bits = 2 (binary 10) gives {b}. The four names used
        /// below yield 16 assignments.
        /// </summary>
        private static IEnumerable<ISet<string>> Assignments(params string[] names) =>
            Enumerable.Range(0, 1 << names.Length).Select(bits => (ISet<string>)new HashSet<string>(names.Where((n, i) => (bits & (1 << i)) != 0)));

        [Fact]
        public void BooleanEvaluateComputesTheConnectives()
        {
            Assert.True(new Implication(new And(True.Instance, new Negation(False.Instance)), new Xor(True.Instance, False.Instance)).Accept(new BooleanTransformers.Evaluate()));
            Assert.False(new Equivalence(True.Instance, new Or(False.Instance, False.Instance)).Accept(new BooleanTransformers.Evaluate()));
            // The plain evaluator has no values for placeholders and must reject them with
            // InvalidVisitorException.
            Assert.Throws<InvalidVisitorException>(() => P("a").Accept(new BooleanTransformers.Evaluate()));
        }

        [Fact]
        public void BooleanTransformersKeepTheMeaning()
        {
            var formula = new Implication(new And(P("a"), new Negation(P("b"))), new Xor(P("c"), P("d")));
            var negated = formula.Accept(new BooleanTransformers.NegateRecursively());
            var reduced = formula.Accept(new BooleanTransformers.ReduceComplexOperators());
            var negationNormal = formula.Accept(new BooleanTransformers.ToNegationNormalForm());
            var disjunctive = formula.Accept(new BooleanTransformers.ToDisjunctNormalForm());

            // Both reduction and negation normal form rewrite x -> y as !x | y and rewrite c xor d
            // as (!c & d) | (c & !d). The negated antecedent !(a & !b) appears as !a | b.
            Assert.Equal("((!a | b) | ((!c & d) | (c & !d)))", reduced.ToString());
            Assert.Equal("((!a | b) | ((!c & d) | (c & !d)))", negationNormal.ToString());
            // Checks each of the 16 assignments. The recursively negated formula must always give
            // the complement, and every other transformation must give the same value as the
            // original.
            foreach (var assignment in Assignments("a", "b", "c", "d"))
            {
                var expected = formula.Accept(new EvaluateAssignment(assignment));
                Assert.Equal(!expected, negated.Accept(new EvaluateAssignment(assignment)));
                Assert.Equal(expected, reduced.Accept(new EvaluateAssignment(assignment)));
                Assert.Equal(expected, negationNormal.Accept(new EvaluateAssignment(assignment)));
                Assert.Equal(expected, disjunctive.Accept(new EvaluateAssignment(assignment)));
            }

            var conjunctionOfDisjunction = new And(new Or(P("a"), P("b")), P("c"));
            // Disjunctive normal form distributes the conjunction over the disjunction, so (a | b)
            // & c becomes (a & c) | (b & c).
            Assert.Equal("((a & c) | (b & c))", conjunctionOfDisjunction.Accept(new BooleanTransformers.ToDisjunctNormalForm()).ToString());
            // A negated disjunction is pushed inward by De Morgan's law before normalising.
            Assert.Equal("(!a & !b)", new Negation(new Or(P("a"), P("b"))).Accept(new BooleanTransformers.ToDisjunctNormalForm()).ToString());
            Assert.Equal("(!a | (!b & !c))", new Negation(new And(P("a"), new Or(P("b"), P("c")))).Accept(new BooleanTransformers.ToDisjunctNormalForm()).ToString());
            // The Boolean negation transformer has no case for the temporal Globally operator, so
            // it throws.
            Assert.Throws<InvalidVisitorException>(() => new Globally(P("a")).Accept(new BooleanTransformers.NegateRecursively()));
        }

        [Fact]
        public void AtomsNegateAndCompareByValue()
        {
            Assert.Equal(new Placeholder("a", true), P("a").Negate());
            Assert.Equal(P("a"), P("a").Negate().Accept(new BooleanTransformers.NegateRecursively()));
            Assert.Same(False.Instance, True.Instance.Negate());
            // And compares equal regardless of operand order. Until and Implication are
            // order-sensitive, and Next also compares its weak flag.
            Assert.Equal(new And(P("a"), P("b")), new And(P("b"), P("a")));
            Assert.NotEqual(new Until(P("a"), P("b")), new Until(P("b"), P("a")));
            Assert.NotEqual(new Implication(P("a"), P("b")), new Implication(P("b"), P("a")));
            Assert.NotEqual(new Next(P("a")), new Next(P("b")));
            Assert.NotEqual(new Next(P("a")), new Next(P("a"), true));
        }

        [Fact]
        public void LtlParserBuildsTheTree()
        {
            // The expected tree shows that F applies to the atom ack alone, inside the
            // implication.
            Assert.Equal(new Globally(new Implication(P("req"), new Future(P("ack")))), LtlParser.Parse("G(req -> F ack)"));
            // Precedence from tightest to loosest is !, then &, then |.
            Assert.Equal(new Or(new And(new Negation(P("a")), P("b")), P("c")), LtlParser.Parse("!a & b | c"));
            // Both U and -> group to the right.
            Assert.Equal(new Until(P("a"), new Until(P("b"), P("c"))), LtlParser.Parse("a U b U c"));
            Assert.Equal(new Implication(P("a"), new Implication(P("b"), P("c"))), LtlParser.Parse("a -> b -> c"));
            Assert.Equal(new And(new Or(P("a"), P("b")), P("c")), LtlParser.Parse("(a | b) & c"));
            // The expected tree shows that ^ binds tighter than <->, R binds tighter than ^, and
            // wX parses as Next with the weak flag set.
            Assert.Equal(new Equivalence(new Xor(P("a"), new Release(P("b"), P("c"))), new Next(new Next(P("d"), true))),
                LtlParser.Parse("a ^ b R c <-> X wX d"));
            // Names in single or double quotes may contain spaces and parse to the bare name
            // without quotes.
            Assert.Equal(new And(P("hello world"), P("x")), LtlParser.Parse("'hello world' & \"x\""));

            // The ToString output of every parsed formula must parse back to an equal tree.
            foreach (var text in new[] { "G(req -> F ack)", "!a & b | c", "a U b U c", "a -> b -> c", "a ^ b R c <-> X wX d", "!(a U b) <-> G F c" })
            {
                var parsed = LtlParser.Parse(text);
                Assert.Equal(parsed, LtlParser.Parse(parsed.ToString()));
            }
        }

        private class CountingFactory : IAtomicPropositionFactory
        {
            public readonly List<string> Tokens = new List<string>();

            public AtomicProposition Create(string token)
            {
                Tokens.Add(token);
                // Maps the token "ok" to True and every other token to False, so the test can tell
                // which atom came from which token.
                return token == "ok" ? (AtomicProposition)True.Instance : False.Instance;
            }
        }

        [Fact]
        public void LtlParserAsksTheCallersFactory()
        {
            var factory = new CountingFactory();
            Assert.Equal(new Or(True.Instance, False.Instance), LtlParser.Parse("ok | \"no\"", factory));
            // The factory sees the unquoted tokens in left-to-right order.
            Assert.Equal(new[] { "ok", "no" }, factory.Tokens);
        }

        [Fact]
        public void LtlNegateRecursivelyDualisesTheTemporalOperators()
        {
            var negate = new LtlTransformers.NegateRecursively();
            // Negation swaps U and R and negates both operands.
            Assert.Equal("(!a R !b)", LtlParser.Parse("a U b").Accept(negate).ToString());
            Assert.Equal("(!a U !b)", LtlParser.Parse("a R b").Accept(negate).ToString());
            Assert.Equal(new Globally(new Future(new Placeholder("a", true))), LtlParser.Parse("F G a").Accept(negate));
            // The negation of a strong next is a weak next of the negated operand.
            Assert.Equal(new Next(new Placeholder("p", true), true), LtlParser.Parse("X p").Accept(negate));
            // !(F a -> b) becomes F a & !b, with F kept rather than reduced.
            Assert.Equal(new And(new Future(P("a")), new Placeholder("b", true)), LtlParser.Parse("F a -> b").Accept(negate));
        }

        [Fact]
        public void LtlReduceComplexOperatorsLeavesUntilAndRelease()
        {
            var reduce = new LtlTransformers.ReduceComplexOperators();
            // G p reduces to false R p and F p reduces to true U p, leaving only Until and
            // Release.
            Assert.Equal("(false R p)", LtlParser.Parse("G p").Accept(reduce).ToString());
            Assert.Equal("(true U p)", LtlParser.Parse("F p").Accept(reduce).ToString());
            // Reducing the implication gives !(F a) | b. The negated F is then turned into false R
            // !a.
            Assert.Equal("((false R !a) | b)", LtlParser.Parse("F a -> b").Accept(reduce).ToString());
            Assert.Equal("(false R (!req | (true U ack)))", LtlParser.Parse("G(req -> F ack)").Accept(reduce).ToString());
            // Weak next has no reduction and comes back unchanged.
            Assert.Equal(new Next(P("a"), true), LtlParser.Parse("wX a").Accept(reduce));
        }

        [Fact]
        public void LtlNegationNormalFormPushesNegationsToTheAtoms()
        {
            var normalForm = new LtlTransformers.ToNegationNormalForm();
            Assert.Equal("(true U !p)", LtlParser.Parse("!G p").Accept(normalForm).ToString());
            Assert.Equal("(!a R !b)", LtlParser.Parse("!(a U b)").Accept(normalForm).ToString());
            Assert.Equal("((false R !a) | b)", LtlParser.Parse("F a -> b").Accept(normalForm).ToString());
            // The xor expands into two conjunctions. In the first, !G a becomes true U !a; in the
            // second, G a becomes false R a.
            Assert.Equal("(((true U !a) & b) | ((false R a) & !b))", LtlParser.Parse("(G a) ^ b").Accept(normalForm).ToString());
            // Negating a strong next yields a weak next whose operand is the negated atom.
            Assert.Equal(new Next(new Placeholder("p", true), true), LtlParser.Parse("!X p").Accept(normalForm));
            Assert.Equal(new Next(P("p"), true), LtlParser.Parse("wX p").Accept(normalForm));
        }
    }
}
