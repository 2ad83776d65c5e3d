/*
 * Turns LTL formula text into an Expression tree. Parse chains an ANTLR pipeline (string reader,
 * unbuffered char stream, generated lexer, token stream, generated parser), runs the ltl start
 * rule, and hands the parse tree to the nested LtlVisitor. The visitor recurses into each operand
 * before building the node, and gets every atomic proposition from the supplied factory. Each
 * visit also writes a trace line to the console.
 */
using System;
using System.IO;
using System.Linq;
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using ZetaModelChecker.TemporalLogics.Boolean.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Grammars;
using ZetaModelChecker.TemporalLogics.LTL.ExpressionTree;

namespace ZetaModelChecker.TemporalLogics.LTL {
    public class LtlParser {
        /// <summary>
        /// Each call uses a fresh PlaceholderFactory instead of a caller-supplied factory.
        /// </summary>
        public static Expression Parse(string expression) {
            return Parse(expression, new PlaceholderFactory());
        }
        
        public static Expression Parse(string expression, IAtomicPropositionFactory propositionFactory)
        {
            var reader = new StringReader(expression);
            var input = new UnbufferedCharStream(reader);
            // Copying token text is needed here: the unbuffered stream discards characters once
            // they are consumed, so the Text the proposition visitors read would otherwise be
            // unavailable.
            var lexer = new ltlLexer(input) {TokenFactory = new CommonTokenFactory(true)};
            var tokens = new CommonTokenStream(lexer);
            // The parse tree must be built, because the visitor walks the tree that the start rule
            // returns.
            var parser = new ltlParser(tokens) {BuildParseTree = true};
            var result = parser.ltl();
            return result.Accept(new LtlVisitor(propositionFactory));
        }

        /// <summary>
        /// Maps grammar alternatives to nodes. Binary rules visit LeftOperand, then RightOperand,
        /// and unary rules visit Operand, so the node tree mirrors the parse tree.
        /// </summary>
        class LtlVisitor : ltlBaseVisitor<Expression> {
            /// <summary>
            /// Set once by the constructor and used by both proposition visitors.
            /// </summary>
            private IAtomicPropositionFactory propositionFactory;
        
            public LtlVisitor(IAtomicPropositionFactory propositionFactory) 
            {
                this.propositionFactory = propositionFactory;
            }

            public override Expression VisitParenthesizedLtl(ltlParser.ParenthesizedLtlContext context)
            {
                Console.WriteLine("Visiting Parenthesized LTL expression...");
                // Returns the inner expression itself, so parentheses shape grouping during
                // parsing but leave no node behind.
                return context.Expression.Accept(this);
            }

            public override Expression VisitProposition(ltlParser.PropositionContext context)
            {
                Console.WriteLine("Visiting proposition...");
                return context.Proposition.Accept(this);
            }

            public override Expression VisitExactProp(ltlParser.ExactPropContext context)
            {
                Console.WriteLine("Visiting exact proposition...");
                // Trim strips any run of double quotes, single quotes and parentheses from both
                // ends, not just one matching pair. For example the text "('p')" becomes p, while
                // inner occurrences stay.
                return propositionFactory.Create(context.Proposition.Text.Trim('"', '\'', '(', ')'));
            }

            public override Expression VisitInferredProp(ltlParser.InferredPropContext context)
            {
                Console.WriteLine("Visiting inferred proposition...");
                // Joins the text of every token in the proposition list with no separator. For
                // example, tokens a, _ and b give a_b.
                var word = string.Concat(context._Proposition.Select(p => p.Text));
                return propositionFactory.Create(word.Trim('"', '\'', '(', ')'));
            }

            public override Expression VisitWeakNext(ltlParser.WeakNextContext context)
            {
                Console.WriteLine("Visiting weak next...");
                // Weak next uses the same Next type with Weak set, so later passes tell the two
                // forms apart only by that flag.
                return new Next(context.Operand.Accept(this), weak: true);
            }

            public override Expression VisitFuture(ltlParser.FutureContext context)
            {
                Console.WriteLine("Visiting future...");
                return new Future(context.Operand.Accept(this));
            }

            public override Expression VisitEquivalence(ltlParser.EquivalenceContext context)
            {
                Console.WriteLine("Visiting equivalence...");
                // Equivalence, Negation, Implication, Or, Xor and And are Boolean expression tree
                // nodes, mixed here with the LTL nodes.
                return new Equivalence(context.LeftOperand.Accept(this), context.RightOperand.Accept(this));
            }

            public override Expression VisitNot(ltlParser.NotContext context)
            {
                Console.WriteLine("Visiting negation...");
                return new Negation(context.Operand.Accept(this));
            }

            public override Expression VisitRelease(ltlParser.ReleaseContext context)
            {
                Console.WriteLine("Visiting release...");
                return new Release(context.LeftOperand.Accept(this), context.RightOperand.Accept(this));
            }

            public override Expression VisitNext(ltlParser.NextContext context)
            {
                Console.WriteLine("Visiting next...");
                // Relies on the constructor's default, so Weak is false.
                return new Next(context.Operand.Accept(this));
            }

            public override Expression VisitImplication(ltlParser.ImplicationContext context)
            {
                Console.WriteLine("Visiting implication...");
                return new Implication(context.LeftOperand.Accept(this), context.RightOperand.Accept(this));
            }

            public override Expression VisitOr(ltlParser.OrContext context)
            {
                Console.WriteLine("Visiting or...");
                return new Or(context.LeftOperand.Accept(this), context.RightOperand.Accept(this));
            }

            public override Expression VisitXor(ltlParser.XorContext context)
            {
                Console.WriteLine("Visiting xor...");
                return new Xor(context.LeftOperand.Accept(this), context.RightOperand.Accept(this));
            }

            public override Expression VisitGlobally(ltlParser.GloballyContext context)
            {
                Console.WriteLine("Visiting globally...");
                return new Globally(context.Operand.Accept(this));
            }

            public override Expression VisitUntil(ltlParser.UntilContext context)
            {
                Console.WriteLine("Visiting until...");
                return new Until(context.LeftOperand.Accept(this), context.RightOperand.Accept(this));
            }

            public override Expression VisitAnd(ltlParser.AndContext context)
            {
                Console.WriteLine("Visiting And...");
                return new And(context.LeftOperand.Accept(this), context.RightOperand.Accept(this));
            }
        }
    }
}
