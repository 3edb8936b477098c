using UnityEngine;

/// <summary>
/// Back key opens the exit dialog; sound is unpaused each frame.
/// </summary>
public class quitdialogueopen : MonoBehaviour {
	public GameObject exitdialoguebox;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		AudioListener.pause = false;
		if(Input.GetKey(KeyCode.Escape)){
			exitdialoguebox.SetActive(true);
		}
	}
}
