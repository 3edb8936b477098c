using UnityEngine;

/// <summary>
/// Quits the application.
/// </summary>
public class quitgame : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void exitgame(){
		Application.Quit ();
	}
}
