// Stand-in for the billing service (not rebuilt here): it logs each purchase request and answers unpaid,
// so it never sets a purchased flag.
using UnityEngine;

public class GoogleIAB {

	static readonly GoogleIAB instance = new GoogleIAB();

	public static GoogleIAB Instance() {
		return instance;
	}

	public void Purchase(string productId) {
		Debug.Log("Purchase: " + productId + " not paid");
	}
}
