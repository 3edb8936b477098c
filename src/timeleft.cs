using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level's countdown: shows the seconds left and, when they run out, the level-failed screen.
/// islevelfailed pauses it while the bus is stopped or the level is won.
/// </summary>
public class timeleft : MonoBehaviour {
	public static bool islevelfailed;
	public float timer;
	public GameObject levelfailedGUI;
	Text timertext;
	// Use this for initialization
	void Start () {
		// A static outlives the scene, so the pause left by the previous level is cleared.
		islevelfailed=false;
		timertext= GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
		if(islevelfailed == false)
		{
			timer-=Time.deltaTime;
			if(timer <= 0)
			{
				timer=0;
				islevelfailed=true;
				levelfailedGUI.SetActive(true);
			}
			timertext.text=""+(int)timer;
		}
	}
}
