/*
 * Runs the passenger pickup and drop-off cycle of a bus level. Start picks Bus or Bus2 from
 * "selectedbus", along with its entrance and exit points, and points the guide arrow at stopstand.
 * When all four wheels of the active bus rest on stopstand, the bus freezes and the waiting
 * passenger walks to it. OnTriggerEnter counts boarders and, at noofpassengers, releases the bus
 * and points the arrow at stop1. Resting on stop1 starts waitonstop, which lets a passenger out,
 * counts the drop-off, then completes the level or reveals the next passenger.
 */
using UnityEngine;
using System.Collections;

public class passenger_stop_manage : MonoBehaviour {
	public int noofpassengers;
	
	public GameObject Bus2;
	public GameObject Bus;
	
	public GameObject passengeronstop;
	public GameObject passengertoexit;
	public static int issit;
	public WheelCollider mywc;
	public WheelCollider mywc2;
	public WheelCollider mywc3;
	public WheelCollider mywc4;
	public WheelCollider mywc5;
	public WheelCollider mywc6;
	public WheelCollider mywc7;
	public WheelCollider mywc8;
	public GameObject exitpoint;
	public GameObject exitpoint1;
	public GameObject exitpoint2;
	Animator anim;
	Animator bus2_door_anim;
	GameObject bus_Main_body;
	public GameObject bus2_body;
	
	public GameObject stop1;
	FollowTarget passengerwalk;

	/// <summary>
	/// Static, so shared across instances and scripts. It is set true as waitonstop begins and set
	/// false only when a passenger boards.
	/// </summary>
	public static bool isexit;
	
	public static int passcount=0;
	public GameObject stopstand;
	public GameObject entrancepoint;
	public GameObject entrancepoint1;
	public GameObject entrancepoint2;
	public GameObject levelcompleteGUI;
	public GameObject levelcompletetext;
	public int totalpassenger;
	/// <summary>
	/// Not reset in Start, which runs again as each next stop is shown; reset on completion and
	/// when the level is left.
	/// </summary>
	public static int passenger_done;
	public static bool islevelcompleted;
	public GameObject nextpassneger;
	public GameObject nextpassnegercharacter;
	public GameObject cureentstoppassneger;
	
	// Use this for initialization
	string busname;
	void Start () {

		busname = PlayerPrefs.GetString ("selectedbus");
		// Only "bus1" and "bus2" are handled; any other name leaves both buses and the entrance
		// and exit points as set in the scene.
		if (busname.Equals ("bus1") == true) {
						Bus.SetActive (true);
						Bus2.SetActive (false);
						entrancepoint=entrancepoint1;
						exitpoint=exitpoint1;
				}
		if (busname.Equals ("bus2") == true) {
			Bus2.SetActive (true);
			Bus.SetActive (false);
			entrancepoint=entrancepoint2;
			exitpoint=exitpoint2;
			bus_Main_body=bus2_body;
		
				}
		ArrowGPS.target=stopstand;
		islevelcompleted=false;
		isexit=false;
		anim = GetComponent<Animator>();
		passengerwalk=passengeronstop.GetComponent<FollowTarget>();
		
	
	}
	
	// Update is called once per frame
	void Update () {
		
		WheelHit hit1;
		WheelHit hit2;
		WheelHit hit3;
		WheelHit hit4;
		// Each bus has its own four wheel colliders, mywc to mywc4 for Bus and mywc5 to mywc8 for
		// Bus2. A check passes only when all four of one bus touch the same object.
		if(mywc.GetGroundHit(out hit1) && mywc2.GetGroundHit(out hit2) && mywc3.GetGroundHit(out hit3) && mywc4.GetGroundHit(out hit4) ){
			if(hit1.collider.gameObject==stopstand && hit2.collider.gameObject==stopstand && hit3.collider.gameObject==stopstand && hit4.collider.gameObject==stopstand && isexit == false ){
				// The boarding count restarts on each stand visit.
				passcount=0;
				timeleft.islevelfailed=true;
				stop1.SetActive(true);
				anim.SetFloat("iswalk",2);
				passengerwalk.enabled=true;
				Bus.rigidbody.isKinematic=true;
				Debug.Log ("stand");
			}
			
			if(hit1.collider.gameObject==stop1 && hit2.collider.gameObject==stop1 && hit3.collider.gameObject==stop1 && hit4.collider.gameObject==stop1 && isexit == false ){
				Bus.rigidbody.isKinematic=true;
				anim.SetFloat("iswalk",1);
				timeleft.islevelfailed=true;
				// StartCoroutine runs waitonstop up to its first wait before returning, so isexit
				// is already true and the next frame's stop1 check fails.
				StartCoroutine(waitonstop());
				Debug.Log ("exit");
			}
		}
		WheelHit hit5;
		WheelHit hit6;
		WheelHit hit7;
		WheelHit hit8;
		if(mywc5.GetGroundHit(out hit5) && mywc6.GetGroundHit(out hit6) && mywc7.GetGroundHit(out hit7) && mywc8.GetGroundHit(out hit8) ){
			if(hit5.collider.gameObject==stopstand && hit6.collider.gameObject==stopstand && hit7.collider.gameObject==stopstand && hit8.collider.gameObject==stopstand && isexit == false){
				passcount=0;
				timeleft.islevelfailed=true;
				stop1.SetActive(true);
				anim.SetFloat("iswalk",2);
				passengerwalk.enabled=true;
				Bus2.rigidbody.isKinematic=true;
				Debug.Log ("stand");
			}
			
			if(hit5.collider.gameObject==stop1 && hit6.collider.gameObject==stop1 && hit7.collider.gameObject==stop1 && hit8.collider.gameObject==stop1 && isexit ==false){
				Bus2.rigidbody.isKinematic=true;
				anim.SetFloat("iswalk",1);
				timeleft.islevelfailed=true;
				StartCoroutine(waitonstop());
				Debug.Log ("exit");
			}
		}
	}
	IEnumerator waitonstop(){
		isexit=true;
		yield return new WaitForSeconds(1);
		Instantiate(passengertoexit,exitpoint.transform.position,exitpoint.transform.rotation);
		stop1.SetActive(false);
		// islevelfailed is cleared just before the test below, so in practice completion depends
		// on passenger_done reaching totalpassenger. Example: with totalpassenger 3, the third
		// drop-off shows the completion screen and resets the count to 0.
		timeleft.islevelfailed=false;
		Bus.rigidbody.isKinematic=false;
		Bus2.rigidbody.isKinematic=false;
		issit=0;

		passenger_done++;
		Debug.Log(""+passenger_done);
		if(passenger_done == totalpassenger && timeleft.islevelfailed==false){
			timeleft.islevelfailed=true;
			levelcompleteGUI.SetActive(true);
			levelcompletetext.SetActive(true);
			passenger_done=0;
		}else{
		// Otherwise, after another second the next stop's passenger appears, the arrow leads to
		// it, and the current stop's passenger is hidden.
		yield return new WaitForSeconds(1);
			nextpassneger.SetActive(true);
			nextpassnegercharacter.SetActive(true);
			ArrowGPS.target=nextpassneger;
			cureentstoppassneger.SetActive(false);
		}
	}
	void OnDestroy(){
		passenger_done=0;
	}
	void OnTriggerEnter(Collider other){
		if(other.gameObject==entrancepoint){
			// Counted once per entry into the trigger at entrancepoint. Hiding stopstand here
			// stops its wheel check from firing again for this visit.
			passcount++;
			Debug.Log("passenger enter");
			issit=1;
			passengeronstop.SetActive(false);
			stopstand.SetActive(false);
			isexit=false;
			
			// Example: with noofpassengers 1, the first entry releases both buses and sends the
			// arrow to stop1.
			if(noofpassengers == passcount ){
				Bus.rigidbody.isKinematic=false;
				Bus2.rigidbody.isKinematic=false;
				ArrowGPS.target=stop1;
				timeleft.islevelfailed=false;
			}
		}
	}
}
