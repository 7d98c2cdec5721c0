/*
 * Declares an empty MonoBehaviour; attaching it adds no fields or behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BaseFramework{
	public class CoinShop_CoinTextType2 : MonoBehaviour {
	}
}
