/*
 * Declares an empty MonoBehaviour; attaching it adds no fields or behaviour.
 */
using UnityEngine;

namespace BaseFramework{
	public class Shop_SelectView : MonoBehaviour {
	}
}
