/*
 * Component that only stores an id, a cost and a name.
 */
using UnityEngine;

namespace BaseFramework
{
	public class CharacterInfo : MonoBehaviour
	{
		public int id;
		public int cost;
		public string name;
	}
}
