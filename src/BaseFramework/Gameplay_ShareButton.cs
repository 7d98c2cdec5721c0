/*
 * Declares an empty MonoBehaviour; attaching it adds no fields or behaviour.
 */
using UnityEngine;
using UnityEngine.UI;
using BaseFramework;

namespace BaseFramework {
	public class Gameplay_ShareButton : MonoBehaviour {
	
	}
}
