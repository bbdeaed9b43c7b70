/*
 * Empty class serving as the result type of value-less coroutines.
 */
namespace Utils
{
	public class Nothing {
	}
}
