using UnityEngine;

/// <summary>
/// Always loads the scene named "1"; the saved level name is not read here.
/// </summary>
public class loadingscript : MonoBehaviour {
	string leveltobeloaded;
	// Use this for initialization
	void Start () {
		Application.LoadLevel ("1");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
