using UnityEngine;

/// <summary>
/// Loads the level that the level selection saved as leveltoload.
/// </summary>
public class loadingscript : MonoBehaviour {
	string leveltobeloaded;
	// Use this for initialization
	void Start () {
		leveltobeloaded=PlayerPrefs.GetString("leveltoload");
		Application.LoadLevel (leveltobeloaded);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
