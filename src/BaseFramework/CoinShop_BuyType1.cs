/*
 * Declares an empty MonoBehaviour; attaching it adds no fields or behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BaseFramework{
	public class CoinShop_BuyType1 : MonoBehaviour {
	}
}
