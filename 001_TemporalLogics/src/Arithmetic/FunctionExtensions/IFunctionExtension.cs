/*
 * Common base of the function extension interfaces; each extension exposes only a name string.
 */
namespace ZetaModelChecker.TemporalLogics.Arithmetic.FunctionExtensions
{
	public interface IFunctionExtension
	{
		string ExtensionName { get; }
	}
}
