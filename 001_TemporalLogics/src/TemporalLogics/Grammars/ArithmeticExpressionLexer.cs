namespace ZetaModelChecker.TemporalLogics.Grammars
{
    // Unreachable code detected
    #pragma warning disable 0162
    using System;
    using Antlr4.Runtime;
    using Antlr4.Runtime.Atn;
    using Antlr4.Runtime.Misc;
    using DFA = Antlr4.Runtime.Dfa.DFA;
    using System.CodeDom.Compiler;

    [CLSCompliant(false), System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.3")]
    public class ArithmeticExpressionLexer : Lexer {
        public const int LPAR=1, RPAR=2, ParamSep=3, PowerOp=4, MultOp=5, 
                     DivOp=6, FloorDivOp=7, AddOp=8, MinusOp=9, NUMBER=10, 
                     DECIMAL=11, SCIENTIFIC=12, EULER=13, ID=14, WS=15;
        public static string[] modeNames = {
            "DEFAULT_MODE"
        };

        public static readonly string[] tokenNames = {
            "'\\u0000'", "'\\u0001'", "'\\u0002'", "'\\u0003'", "'\\u0004'", "'\\u0005'", 
            "'\\u0006'", "'\\u0007'", "'\b'", "'\t'", "'\n'", "'\\u000B'", "'\f'", 
            "'\r'", "'\\u000E'", "'\\u000F'"
        };
        public static readonly string[] ruleNames = {
            "LPAR", "RPAR", "ParamSep", "PowerOp", "MultOp", "DivOp", "FloorDivOp", 
            "AddOp", "MinusOp", "DIGIT", "NUMBER", "DECIMAL", "SCIENTIFIC", "EULER", 
            "ID", "WS"
        };


        public ArithmeticExpressionLexer(ICharStream input)
            : base(input)
        {
            _interp = new LexerATNSimulator(this,_ATN);
        }

        public override string GrammarFileName { get { return "ArithmeticExpression.g4"; } }

        public override string[] TokenNames { get { return tokenNames; } }

        public override string[] RuleNames { get { return ruleNames; } }

        public override string[] ModeNames { get { return modeNames; } }

        public override string SerializedAtn { get { return _serializedATN; } }

        public static readonly string _serializedATN = "";
        public static readonly ATN _ATN =
            new ATNDeserializer().Deserialize(_serializedATN.ToCharArray());
    } 
} // namespace ZetaModelChecker.TemporalLogics.Grammars
