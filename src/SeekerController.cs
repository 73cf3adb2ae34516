using UnityEngine;

public class SeekerController : MonoBehaviour {
	public float lifetime = 10f;      // Lifetime for the projectile
	public float speed = 0.05f;    // Speed for forward movement
	
	public Transform smoke;	

	public GameObject TargetPlane;

	private GameObject[] enemies;
	private GameObject closest;	

	// Use this for initialization
	void Start  () {  
		// Set once when the missile spawns, so an enemy that spawns later is never chosen as a
		// target.
		Destroy(gameObject, lifetime); // Destroy this object after a certain time
		TargetPlane = FindClosestEnemy();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(TargetPlane != null)	
		{
			transform.LookAt(TargetPlane.transform);
		}
		else
		{
			Debug.Log("No enemy found ");
		}

		transform.Translate(Vector3.forward * speed, Space.Self);
		// Spins 90 degrees about z every frame after moving; this turns only the missile's look,
		// not where it heads, since LookAt resets rotation on the next frame.
		transform.Rotate (0, 0, 90);
	}
	

	/// <summary>
	/// Returns null when there is no "enemy" tag at all; closest is a field, so it keeps the last
	/// pick across calls.
	/// </summary>
	public GameObject FindClosestEnemy() 
	{
		// Find all game objects with tag enemy
		enemies = GameObject.FindGameObjectsWithTag("enemy");
	
		float distance = Mathf.Infinity;
		// Distances are measured from a point 1.5 units ahead on z, not from the missile's own
		// position.
		Vector3 position = transform.position + new Vector3(0,0,1.5f);//missile position
		
		foreach (GameObject go in enemies) 
		{
			Vector3 diff = new Vector3(go.transform.position.x - position.x,go.transform.position.y - position.y, go.transform.position.z - position.z);
			float curDistance = diff.sqrMagnitude;
			if (curDistance < distance) 
			{
				closest = go;
				distance = curDistance;
			}
		}


		return closest; 
	}
	
	
	public void OnCollisionEnter(Collision collision)
	 { 
		// rotate the object so that the y-axis faces along the surface normal //
		ContactPoint contact = collision.contacts[0];
		Quaternion rot =  Quaternion.FromToRotation(Vector3.up, contact.normal);
		Vector3 pos = contact.point;	
			
		if (smoke != null) 
		{	
		  Instantiate(smoke, pos,rot);	
		}	

		// Only an enemy hit removes the missile; other hits leave smoke and let it fly on until
		// its lifetime runs out.
		if(collision.gameObject.tag.Equals("enemy"))
		{
			Destroy(gameObject);
		}	 
	 }
}
