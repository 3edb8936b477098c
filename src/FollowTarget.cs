using UnityEngine;

/// <summary>
/// Walks the waiting passenger toward its target, the bus door, at its speed; off until the bus stops
/// at the stand.
/// </summary>
public class FollowTarget : MonoBehaviour {
	public GameObject target;
	public float speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.position=Vector3.MoveTowards(transform.position,target.transform.position,speed*Time.deltaTime);
	}
}
