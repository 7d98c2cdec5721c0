/*
 * Payload of an EventManager event: named values of each kind a listener may read.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BaseFramework
{
	public class EventInfo
	{
		public Dictionary<string, int> eventInteger = new Dictionary<string, int>();
		public Dictionary<string, float> eventFloat = new Dictionary<string, float>();
		public Dictionary<string, string> eventString = new Dictionary<string, string>();
		public Dictionary<string, bool> eventBool = new Dictionary<string, bool>();
		public Dictionary<string, Vector3> eventVector3 = new Dictionary<string, Vector3>();
	}
}
