/*
 * Ends a parking level when the chosen vehicle rests fully on the stop stand. Start shows the one
 * of five jeeps named by "selectedbus" and keeps its four wheel colliders. Update checks those
 * four wheels each frame. Once all four touch stopstand, it freezes the vehicle and shows the
 * completion screen.
 */
using UnityEngine;

public class parking_manage : MonoBehaviour {
	public GameObject jeep1;
	public GameObject jeep2;
	public GameObject jeep3;
	public GameObject jeep4;
	public GameObject jeep5;
	string busname;
	/// <summary>
	/// Filled in Start from four consecutive mywc fields: bus1 uses mywc to mywc4, bus2 uses mywc5
	/// to mywc8, and so on up to bus5 with mywc17 to mywc20.
	/// </summary>
	WheelCollider mainwc1;
	WheelCollider mainwc2;
	WheelCollider mainwc3;
	WheelCollider mainwc4;
	public WheelCollider mywc;
	public WheelCollider mywc2;
	public WheelCollider mywc3;
	public WheelCollider mywc4;
	public WheelCollider mywc5;
	public WheelCollider mywc6;
	public WheelCollider mywc7;
	public WheelCollider mywc8;
	public WheelCollider mywc9;
	public WheelCollider mywc10;
	public WheelCollider mywc11;
	public WheelCollider mywc12;
	public WheelCollider mywc13;
	public WheelCollider mywc14;
	public WheelCollider mywc15;
	public WheelCollider mywc16;
	public WheelCollider mywc17;
	public WheelCollider mywc18;
	public WheelCollider mywc19;
	public WheelCollider mywc20;
	public GameObject stopstand;
	public GameObject complete_game_GUI;
	public GameObject level_complete_text;
	GameObject maincar;
	// Use this for initialization
	void Start () {
		// All five are hidden first, so only the jeep matching the saved name becomes active.
		jeep1.SetActive(false);
		jeep2.SetActive(false);
		jeep3.SetActive (false);
		jeep4.SetActive (false);
		jeep5.SetActive (false);
		busname = PlayerPrefs.GetString ("selectedbus");
		if(busname.Equals("bus1")==true)
			{
			maincar=jeep1;
			maincar.SetActive(true);
			mainwc1= mywc;
			mainwc2= mywc2;
			mainwc3= mywc3;
			mainwc4= mywc4;
		}
		if(busname.Equals("bus2")==true)
			{
			maincar=jeep2;
			maincar.SetActive(true);
			mainwc1= mywc5;
			mainwc2= mywc6;
			mainwc3= mywc7;
			mainwc4= mywc8;
		}
		if(busname.Equals("bus3")==true)
			{
			maincar=jeep3;
			maincar.SetActive(true);
			mainwc1= mywc9;
			mainwc2= mywc10;
			mainwc3= mywc11;
			mainwc4= mywc12;
		}
		if(busname.Equals("bus4")==true)
			{
			maincar=jeep4;
			maincar.SetActive(true);
			mainwc1= mywc13;
			mainwc2= mywc14;
			mainwc3= mywc15;
			mainwc4= mywc16;
		}
		if(busname.Equals("bus5")==true)
			{
			maincar=jeep5;
			maincar.SetActive(true);
			mainwc1= mywc17;
			mainwc2= mywc18;
			mainwc3= mywc19;
			mainwc4= mywc20;
		}
		
	}

	void Update () {
		
		WheelHit hit1;
		WheelHit hit2;
		WheelHit hit3;
		WheelHit hit4;
		// The && chain stops at the first wheel off the ground, so the hits are compared only when
		// all four are grounded; three wheels on the stand are not enough.
		if(mainwc1.GetGroundHit(out hit1) && mainwc2.GetGroundHit(out hit2) && mainwc3.GetGroundHit(out hit3) && mainwc4.GetGroundHit(out hit4)){
			if(hit1.collider.gameObject==stopstand && hit2.collider.gameObject==stopstand && hit3.collider.gameObject==stopstand && hit4.collider.gameObject==stopstand){
				// A kinematic body is no longer moved by physics, so the vehicle stays put while
				// the completion screen shows; timeleft.islevelfailed is set true, as the
				// passenger script also does whenever a bus stops at a stand.
				maincar.rigidbody.isKinematic=true;
				timeleft.islevelfailed=true;
				complete_game_GUI.SetActive(true);
				level_complete_text.SetActive(true);
			}
		}
	}
}
