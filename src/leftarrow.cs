/*
 * Steps a bus selection display one bus to the left on each click, wrapping from bus1 to bus5.
 * Start reads the saved level once, and Update turns it into unlock flags. OnMouseDown finds the
 * active bus, hides it and shows its left neighbour, then shows either the select button or the
 * lock panel with that neighbour's lock text.
 */
using UnityEngine;
using UnityEngine.UI;

public class leftarrow : MonoBehaviour {

	public GameObject rytarrow;
	public GameObject leftarr;
	public GameObject bus1;
	public GameObject bus2;
	public GameObject bus3;
	public GameObject bus4;
	public GameObject bus5;
	public GameObject selectbtn;
	public GameObject jeep2lock;
	public GameObject lock2text;
	public GameObject lock3text;
	public GameObject lock4text;
	public GameObject lock5text;
	public Text locktext;
	public int valueforlock;
	private int levelreached;
	private bool isbusselected;
	private bool iscar2unlocked;
	private bool iscar3unlocked;
	private bool iscar4unlocked;
	private bool iscar5unlocked;
	// Use this for initialization
	void Start () {
		levelreached=PlayerPrefs.GetInt("savedlevel");
		locktext= GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
		Debug.Log(""+levelreached);
		// Flags are only ever set to true, and levelreached is read once in Start, so they hold
		// for the scene. Level 2 unlocks bus 2, level 5 unlocks buses 2 to 5, and any other value
		// unlocks none.
		if(levelreached == 2)
		{
			iscar2unlocked=true;
		}
		if(levelreached == 3)
		{
			iscar2unlocked=true;
			iscar3unlocked=true;
		}
		if(levelreached == 4)
		{
			iscar2unlocked=true;
			iscar3unlocked=true;
			iscar4unlocked=true;
		}
		if(levelreached == 5)
		{
			iscar2unlocked=true;
			iscar3unlocked=true;
			iscar4unlocked=true;
			iscar5unlocked=true;
		}
	
	}
	public void OnMouseDown(){
		// Each branch activates the bus it moves to, and that bus's branch may come later in the
		// chain. This flag stops one click from running on through later branches. Example: from
		// bus1 the first branch shows bus5, and without the flag the bus5 branch would move on to
		// bus4 in the same click.
		isbusselected=false;
		if(bus1.activeInHierarchy && isbusselected == false)
		{
			// Wrapping from bus1 shows bus5 locked unless level 5 was reached.
			if(iscar5unlocked == false)
			{
				lock2text.SetActive(false);
				lock3text.SetActive(false);
				lock4text.SetActive(false);
				lock5text.SetActive(true);
				selectbtn.SetActive(false);
				jeep2lock.SetActive(true);
				selectbtn.SetActive(false);
				bus1.SetActive(false);
				bus5.SetActive(true);
				isbusselected=true;
			}
			else
			{
				lock2text.SetActive(false);
				lock3text.SetActive(false);
				lock4text.SetActive(false);
				lock5text.SetActive(false);
				jeep2lock.SetActive(false);
				selectbtn.SetActive(true);
				bus1.SetActive(false);
				bus5.SetActive(true);
				isbusselected=true;
			}
		}
		// bus1 has no lock, so moving to it always shows the select button.
		if(bus2.activeInHierarchy && isbusselected == false)
		{
			lock2text.SetActive(false);
			lock3text.SetActive(false);
			lock4text.SetActive(false);
			lock5text.SetActive(false);
			jeep2lock.SetActive(false);
			selectbtn.SetActive(true);
			bus2.SetActive(false);
			bus1.SetActive(true);
			isbusselected=true;
		}
		// Moving to busN checks the flag for N: bus3 to bus2 checks iscar2unlocked, bus4 to bus3
		// checks iscar3unlocked, and bus5 to bus4 checks iscar4unlocked.
		if(bus3.activeInHierarchy && isbusselected == false)
		{
			
			if(iscar2unlocked == false)
			{
				lock3text.SetActive(false);
				lock4text.SetActive(false);
				lock5text.SetActive(false);
				lock2text.SetActive(true);
				selectbtn.SetActive(false);
				jeep2lock.SetActive(true);
				bus3.SetActive(false);
				bus2.SetActive(true);
				isbusselected=true;
			}
			else
			{
				lock2text.SetActive(false);
				lock3text.SetActive(false);
				lock4text.SetActive(false);
				lock5text.SetActive(false);
				jeep2lock.SetActive(false);
				selectbtn.SetActive(true);
				bus3.SetActive(false);
				bus2.SetActive(true);
				isbusselected=true;
			}
		}
		if(bus4.activeInHierarchy && isbusselected == false)
		{
			if(iscar3unlocked == false)
			{
				lock2text.SetActive(false);
				lock4text.SetActive(false);
				lock5text.SetActive(false);
				lock3text.SetActive(true);
				selectbtn.SetActive(false);
				jeep2lock.SetActive(true);
				bus4.SetActive(false);
				bus3.SetActive(true);
				isbusselected=true;
			}
			else
			{
				lock2text.SetActive(false);
				lock3text.SetActive(false);
				lock4text.SetActive(false);
				lock5text.SetActive(false);
				jeep2lock.SetActive(false);
				selectbtn.SetActive(true);
				bus4.SetActive(false);
				bus3.SetActive(true);
				isbusselected=true;
			}
		}
		if(bus5.activeInHierarchy && isbusselected == false)
		{
			if(iscar4unlocked== false)
			{
				lock2text.SetActive(false);
				lock3text.SetActive(false);
				lock5text.SetActive(false);
				lock4text.SetActive(true);
				selectbtn.SetActive(false);
				jeep2lock.SetActive(true);
				bus5.SetActive(false);
				bus4.SetActive(true);
				isbusselected=true;
			}
			else
			{
				lock2text.SetActive(false);
				lock3text.SetActive(false);
				lock4text.SetActive(false);
				lock5text.SetActive(false);
				jeep2lock.SetActive(false);
				selectbtn.SetActive(true);
				bus5.SetActive(false);
				bus4.SetActive(true);
				isbusselected=true;
			}
		}



	
	}
}
