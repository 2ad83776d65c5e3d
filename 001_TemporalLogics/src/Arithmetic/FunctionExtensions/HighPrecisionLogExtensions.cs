/*
 * Inherits all logarithm handling unchanged, adding only a public constructor.
 */
namespace ZetaModelChecker.TemporalLogics.Arithmetic.FunctionExtensions
{
    public class HighPrecisionLogExtensions : LogExtensions
    {
        public HighPrecisionLogExtensions()
            : base()
        {
        }
    }
}
