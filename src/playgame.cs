using UnityEngine;

/// <summary>
/// Opens the bus selection scene.
/// </summary>
public class playgame : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void OnMouseDown() {
		Application.LoadLevel ("bus_selection");
	}
}
