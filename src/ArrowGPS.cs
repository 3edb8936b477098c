using UnityEngine;

/// <summary>
/// The GPS arrow: turns toward its target, the stand, then the exit stop, then the next passenger.
/// </summary>
public class ArrowGPS : MonoBehaviour {
	public static GameObject target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.LookAt(target.transform);
	}
}
