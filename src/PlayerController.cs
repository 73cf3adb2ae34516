using UnityEngine;

public class PlayerController : MonoBehaviour {

	/// <summary>
	/// The seeker's cool-down; HideMachineGui shows the missile GUI again once it is at or below 0.
	/// </summary>
	public static float SeekerTime;

	public Transform bulletPrefab;
	public Transform seekerPrefab;

	public float speed = 5f;
	public float fireRate = 0.15f;
	public float seekerCoolDown = 3f;

	private float nextFire;

	// Update is called once per frame
	void Update () {
		transform.Translate(new Vector3(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"), 0) * speed * Time.deltaTime, Space.World);

		if (GameManager.Instance.canShoot && Time.time >= nextFire) {
			nextFire = Time.time + fireRate;
			Instantiate(bulletPrefab, transform.position, transform.rotation);
		}

		if (GameManager.Instance.canShootMissile && GameManager.Instance.MissilePoints > 0) {
			Instantiate(seekerPrefab, transform.position, transform.rotation);
			GameManager.Instance.MissilePoints --;
			SeekerTime = seekerCoolDown;
			GameManager.Instance.canShootMissile = false;
		}

		if (SeekerTime > 0) {
			SeekerTime -= Time.deltaTime;
		}
	}
}
