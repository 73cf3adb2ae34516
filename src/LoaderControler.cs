using UnityEngine;

public class LoaderControler : MonoBehaviour {
	
	// Use this for initialization
	void Start () {

		// Waits 2.5 seconds on this scene before loading "Startup".
		Invoke("LoadScene",2.5f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void LoadScene()
	{
		Application.LoadLevel("Startup");
	}
}
