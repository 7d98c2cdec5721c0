/*
 * Base of the analytics providers that take plain keyed events.
 */
namespace BaseFramework
{
	public class CommonAnalyticProvider : AnalyticProvider
	{
	}
}
