using UnityEngine;

/// <summary>
/// Opens the store listing of the publisher's other games.
/// </summary>
public class moreapps : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void OnMouseDown() {

		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Games");

	}
}
