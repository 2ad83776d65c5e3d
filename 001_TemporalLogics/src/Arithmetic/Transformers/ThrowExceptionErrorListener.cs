/*
 * Aborts lexing or parsing on the first syntax error by throwing an exception that carries ANTLR's
 * message and recognition exception.
 */
namespace ZetaModelChecker.TemporalLogics.Arithmetic.Transformers
{
	using System;

	using Antlr4.Runtime;
	using Antlr4.Runtime.Misc;

	internal class ThrowExceptionErrorListener : BaseErrorListener, IAntlrErrorListener<int>
	{
		/// <summary>
		/// Lexer overload, where the offending symbol arrives as an int rather than an IToken.
		/// </summary>
		public void SyntaxError(IRecognizer recognizer, int offendingSymbol, int line, int charPositionInLine, string msg, RecognitionException e)
		{
			throw new Exception(msg, e);
		}

		public override void SyntaxError(IRecognizer recognizer, IToken offendingSymbol, int line, int charPositionInLine, string msg, RecognitionException e)
		{
			throw new Exception(msg, e);
		}
	}
}
