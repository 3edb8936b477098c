using UnityEngine;

/// <summary>
/// Plays the horn clip when the attached object is clicked.
/// </summary>
public class hornplay : MonoBehaviour {
	public GameObject hornobject;
	public AudioClip sound;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void OnMouseDown(){
		hornobject.audio.PlayOneShot (sound);
	}
}
