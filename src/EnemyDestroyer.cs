using UnityEngine;

public class EnemyDestroyer : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.tag=="enemy")
		{
			GameObject.Destroy(collision.gameObject);
			GameManager.Instance.EnemyKilled ++;
			Debug.Log (GameManager.Instance.EnemyKilled+"Enemy destroyed");
		}
	}
}
