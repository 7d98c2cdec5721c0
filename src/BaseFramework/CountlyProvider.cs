/*
 * Countly analytics provider with an Init step and two Emit overloads, each taking an event key
 * and count, one also taking string segmentation.
 */
using System.Collections.Generic;

namespace BaseFramework
{
    public class CountlyProvider : CommonAnalyticProvider
    {
        public CountlyProvider()
        {

        }

        public void Init()
        {
        }

        public void Emit(string key, long count)
        {
        }

        public void Emit(string key, long count, Dictionary<string, string> segmentation)
        {
        }
    }
}
