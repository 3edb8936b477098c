using UnityEngine;

/// <summary>
/// Remembers which level to load, then goes through the loading scene.
/// </summary>
public class level_selection : MonoBehaviour {
	public string levelname;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void OnMouseDown(){
		PlayerPrefs.SetString("leveltoload",levelname);
		Application.LoadLevel("loadinglevel");
	}
}
