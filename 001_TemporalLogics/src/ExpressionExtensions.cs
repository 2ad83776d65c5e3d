/*
 * Recognises the special numeric constants by node type alone. Each test accepts either of two
 * constant classes, a regular one and a Big one, and checks only the runtime type. So an
 * expression that evaluates to zero but is built from other nodes is not reported as zero.
 */
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;

namespace ZetaModelChecker.TemporalLogics {
    public static class ExpressionExtensions {
        /// <summary>
        /// AggressiveInlining asks the JIT to inline these small type checks at each call site.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static bool IsZero(this Expression val) => val is Arithmetic.ExpressionTree.ConstantZero || val is Arithmetic.ExpressionTree.ConstantBigZero;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static bool IsOne(this Expression val) => val is Arithmetic.ExpressionTree.ConstantOne || val is Arithmetic.ExpressionTree.ConstantBigOne;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static bool IsMinusOne(this Expression val) => val is Arithmetic.ExpressionTree.ConstantMinusOne || val is Arithmetic.ExpressionTree.ConstantBigMinusOne;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static bool IsE(this Expression val) => val is Arithmetic.ExpressionTree.ConstantEulersNumber || val is Arithmetic.ExpressionTree.ConstantBigEulersNumber;
    }
}
