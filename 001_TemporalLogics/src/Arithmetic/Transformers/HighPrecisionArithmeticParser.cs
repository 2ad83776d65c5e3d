/*
 * Parses arithmetic expression text into an expression tree in which the Euler constant becomes
 * its big-number form and other literals go through ConstantValue.Create on their raw text. The
 * static HighPrecisionParse puts an ANTLR lexer and parser over the string and swaps their default
 * listeners for ones that throw. It then parses a single expr and runs this visitor over the parse
 * tree. Everything except constants is handled by the inherited ArithmeticParser.
 */
namespace ZetaModelChecker.TemporalLogics.Arithmetic.Transformers
{
	using System.IO;

	using Antlr4.Runtime;

	using ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree;
	using ZetaModelChecker.TemporalLogics.Arithmetic.FunctionExtensions;
	using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;
	using ZetaModelChecker.TemporalLogics.Grammars;

	public class HighPrecisionArithmeticParser : ArithmeticParser
	{
		public HighPrecisionArithmeticParser(IFunctionBuilder[] functionBuilders, IVariableBuilder[] variableScopes, bool allowVariableWithoutScope)
			: base(functionBuilders, variableScopes, allowVariableWithoutScope)
		{
		}

		public override Expression VisitConstant(ArithmeticExpressionParser.ConstantContext context)
		{
			if (context.EULER() != null)
				return ConstantBigEulersNumber.Instance;
			// The literal's source text is passed on as written, not converted to a number first.
			return ConstantValue.Create(context.GetText());
		}

		public static Expression HighPrecisionParse(string expression)
		{
			// Uses the standard function builders and no variable scopes, and allows variables
			// without a scope.
			return HighPrecisionParse(expression, ArithmeticParser.DefaultFunctionBuilders, new IVariableBuilder[0], true);
		}
		
		public static Expression HighPrecisionParse(string expression, IFunctionBuilder[] functionBuilders, IVariableBuilder[] variableScopes, bool allowVariableWithoutScope)
		{
			using (var input = new StringReader(expression))
			{
                // Tokens must copy their text because an unbuffered char stream does not keep
                // earlier characters for later lookup.
                var lexer = new ArithmeticExpressionLexer(new UnbufferedCharStream(input)) { TokenFactory = new CommonTokenFactory(true) };
                lexer.RemoveErrorListeners();
                lexer.AddErrorListener(new ThrowExceptionErrorListener());
                var commonTokenStream = new CommonTokenStream(lexer);
                var parser = new ArithmeticExpressionParser(commonTokenStream)
                {
                    BuildParseTree = true
                };
                // A syntax error now throws at once instead of being reported and recovered from.
                parser.RemoveErrorListeners();
                parser.AddErrorListener(new ThrowExceptionErrorListener());

                var ctx = parser.expr();
				var visitor = new HighPrecisionArithmeticParser(functionBuilders, variableScopes, allowVariableWithoutScope);
				return ctx.Accept(visitor);
			}
		}
	}
}
