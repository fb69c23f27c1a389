// Plain stand-in for store billing: no purchase is ever paid, and nothing is granted.
using UnityEngine;

public class Purchaser : MonoBehaviour
{
	public static Purchaser Instance;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void BuyProductID(int index)
	{
		Debug.Log("Purchase of " + AdsManager.Instance.productIds[index].id + " was not paid");
	}
}
