/*
 * An analytics service a profile sends to.
 */
using System;

namespace BaseFramework
{
	[Serializable]
	public class AnalyticProvider
	{
	}
}
