using UnityEngine;

public class EnemyController : MonoBehaviour {

	public Transform bulletPrefab;
	public float fireRate = 1.5f;

	// Use this for initialization
	void Start () {
		// The invoke ends with the enemy, so only a living enemy fires.
		InvokeRepeating("Fire", fireRate, fireRate);
	}

	public void Fire () {
		Instantiate(bulletPrefab, transform.position, transform.rotation);
	}
}
