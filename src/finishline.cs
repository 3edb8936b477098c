/*
 * Sets up a race scene and settles its result. Start restores normal time and audio, records the
 * level reached, shows the body and player car that match the bus picked in PlayerPrefs, and hides
 * rivals knocked out in earlier levels. Update polls the race state that PlayerPrefs carries
 * between scripts. Once a wheel touches the finish line object it sets "finish" to 1. On the next
 * frame the player or one rival in last place decides a lose or win screen, and the eliminated
 * rival is stored under "carNstate" for later levels to read.
 */
using UnityEngine;

public class finishline : MonoBehaviour {
	
	/// <summary>
	/// The storagecar and playercar sets are switched together, so for a matched bus name one of
	/// each, at the same index, stays active; carN and carNimage belong to the rivals.
	/// </summary>
	public GameObject storagecar1;
	public GameObject storagecar2;
	public GameObject storagecar3;
	public GameObject storagecar4;
	public GameObject storagecar5;

	public GameObject carwall;
	public WheelCollider mywc;
	public WheelCollider mywc11;
	public WheelCollider mywc12;
	public WheelCollider mywc13;
	public WheelCollider mywc14;
	public WheelCollider mywc2;
	public WheelCollider mywc3;
	public WheelCollider mywc4;
	public WheelCollider mywc5;
	public WheelCollider mywc6;
	public GameObject finishlinee;
	public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	public GameObject car4;
	public GameObject car5;
	public GameObject playercar1;
	public GameObject playercar2;
	public GameObject playercar3;
	public GameObject playercar4;
	public GameObject playercar5;
	/// <summary>
	/// Zero-based position index of the last place; the player or rival at it finished last.
	/// </summary>
	public int lastposnum;
	/// <summary>
	/// Compared with 1 to 5 in Start: levels 2 to 5 are saved as "savedlevel", level 1 starts a
	/// fresh run, and any higher level reloads earlier eliminations.
	/// </summary>
	public int levelnum;
	public GameObject levelwinGUI;
	public GameObject levelloseGUI;
	public GameObject car1image;
	public GameObject car2image;
	public GameObject car3image;
	public GameObject car4image;
	public GameObject car5image;
	bool isresultshown;
	public int count;
	public GameObject exitGUI;
	public GameObject pausemenu;
	// Use this for initialization
	void Start () {
// isresultshown guards the result screen so only one outcome is shown per race, even though Update
// keeps running.
count=0;
		isresultshown=false;

		// Undoes the pause that a result screen leaves behind, since both outcomes below set
		// timeScale to 0.
		Time.timeScale=1;
		AudioListener.pause=false ;
		if (levelnum ==2) {
						PlayerPrefs.SetInt ("savedlevel", 2);
						}
		if (levelnum ==3) {
						PlayerPrefs.SetInt ("savedlevel", 3);
						}
		if (levelnum ==4) {
						PlayerPrefs.SetInt ("savedlevel", 4);
						}
		if (levelnum ==5) {
						PlayerPrefs.SetInt ("savedlevel", 5);
						}
		// For example, "bus3" leaves only storagecar3 and playercar3 active. A name outside bus1
		// to bus5, including an unset key, toggles nothing and keeps the scene's own setup.
		string selectedcar=PlayerPrefs.GetString("selectedbus");
		if(selectedcar.Equals("bus1"))
		{
			storagecar1.SetActive(true);
			storagecar2.SetActive(false);
			storagecar3.SetActive(false);
			storagecar4.SetActive(false);
			storagecar5.SetActive(false);
			playercar1.SetActive(true);
			playercar2.SetActive(false);
			playercar3.SetActive(false);
			playercar4.SetActive(false);
			playercar5.SetActive(false);
}
		if(selectedcar.Equals("bus2"))
		{
			storagecar1.SetActive(false);
			storagecar2.SetActive(true);
			storagecar3.SetActive(false);
			storagecar4.SetActive(false);
			storagecar5.SetActive(false);
			playercar2.SetActive(true);
			playercar1.SetActive(false);
			playercar3.SetActive(false);
			playercar4.SetActive(false);
			playercar5.SetActive(false);
		}
		if(selectedcar.Equals("bus3"))
		{
			storagecar1.SetActive(false);
			storagecar2.SetActive(false);
			storagecar3.SetActive(true);
			storagecar4.SetActive(false);
			storagecar5.SetActive(false);
			playercar3.SetActive(true);
			playercar2.SetActive(false);
			playercar1.SetActive(false);
			playercar4.SetActive(false);
			playercar5.SetActive(false);
		}
		if(selectedcar.Equals("bus4"))
		{
			storagecar1.SetActive(false);
			storagecar2.SetActive(false);
			storagecar3.SetActive(false);
			storagecar4.SetActive(true);
			storagecar5.SetActive(false);
			playercar4.SetActive(true);
			playercar3.SetActive(false);
			playercar2.SetActive(false);
			playercar1.SetActive(false);
			playercar5.SetActive(false);
		}
		if(selectedcar.Equals("bus5"))
		{
			storagecar1.SetActive(false);
			storagecar2.SetActive(false);
			storagecar3.SetActive(false);
			storagecar4.SetActive(false);
			storagecar5.SetActive(true);
			playercar5.SetActive(true);
			playercar4.SetActive(false);
			playercar3.SetActive(false);
			playercar2.SetActive(false);
			playercar1.SetActive(false);
		}
		// A new run clears all five elimination flags, so every rival races again.
		if(levelnum == 1)
		{
				PlayerPrefs.SetInt("car1state",0);
				PlayerPrefs.SetInt("car2state",0);
				PlayerPrefs.SetInt("car3state",0);
				PlayerPrefs.SetInt("car4state",0);
				PlayerPrefs.SetInt("car5state",0);
		}
		// A rival whose flag is 1 finished last in an earlier race and stays hidden for the rest
		// of the run.
		if(levelnum > 1)
		{
			int car1check=PlayerPrefs.GetInt("car1state");
			int car2check=PlayerPrefs.GetInt("car2state");
			int car3check=PlayerPrefs.GetInt("car3state");
			int car4check=PlayerPrefs.GetInt("car4state");
			int car5check=PlayerPrefs.GetInt("car5state");
			if(car1check ==1)
			{
				car1.SetActive(false);
			}
			if(car2check ==1)
			{
				car2.SetActive(false);
			}
			if(car3check ==1)
			{
				car3.SetActive(false);
			}
			if(car4check ==1)
			{
				car4.SetActive(false);
			}
			if(car5check ==1)
			{
				car5.SetActive(false);
			}
		}
// Cleared here so a finish stored by the previous race does not end this one at once.
PlayerPrefs.SetInt("finish",0);
		}
	// Update is called once per frame
	void Update () {
		// All values are re-read every frame; "playercar" and the carNpos keys are places compared
		// directly with lastposnum.
		int finish=PlayerPrefs.GetInt("finish");
		int car1pos=PlayerPrefs.GetInt("car1pos");
		int car2pos= PlayerPrefs.GetInt("car2pos");
		int car3pos= PlayerPrefs.GetInt("car3pos");
		int car4pos= PlayerPrefs.GetInt("car4pos");
		int car5pos= PlayerPrefs.GetInt("car5pos");
		int playercar= PlayerPrefs.GetInt("playercar");
		
		if(finish==1){
			// The player is checked first, so a player in last place gets the lose screen and
			// isresultshown then blocks every rival branch. timeScale is set to 0 on every such
			// frame, not only the first.
			if(playercar == lastposnum){
				Debug.Log("Norrobex - Show Ad");
				Time.timeScale=0;
				if(isresultshown == false){
					levelloseGUI.SetActive(true);
					isresultshown=true;
					// 6 marks the player as the one eliminated, apart from the rival values 1 to
					// 5.
					PlayerPrefs.SetInt("carelim",6);
					AdmobManager.instance.showGameOverInterstitial();
				}
			}
			
			// The first rival found in last place is eliminated; isresultshown stops a later check from
			// also eliminating another.
			if(car1pos==lastposnum){
				if(!isresultshown){
					Debug.Log("Norrobex - Show Ad");
					PlayerPrefs.SetInt("ads",1);
					isresultshown=true;
					Time.timeScale=0;
					levelwinGUI.SetActive(true);
					car1image.SetActive(true);
					// Example: with lastposnum 4 and car1pos 4, car1state and carelim both become
					// 1, so the next level's Start hides car1.
					PlayerPrefs.SetInt("car1state",1);
					PlayerPrefs.SetInt("carelim",1);
					AdmobManager.instance.showGameOverInterstitial();
				}
				}
			if(car2pos==lastposnum){
				if(!isresultshown){
					Debug.Log("Norrobex - Show Ad");
					PlayerPrefs.SetInt("ads",1);
					isresultshown=true;
					Time.timeScale=0;
					levelwinGUI.SetActive(true);
					car2image.SetActive(true);
					PlayerPrefs.SetInt("car2state",1);
					PlayerPrefs.SetInt("carelim",2);
					AdmobManager.instance.showGameOverInterstitial();
				}
			}
			if(car3pos==lastposnum){
				if(!isresultshown){
					isresultshown=true;
					Debug.Log("Norrobex - Show Ad");
					PlayerPrefs.SetInt("ads",1);
					Time.timeScale=0;
					levelwinGUI.SetActive(true);
					car3image.SetActive(true);
					PlayerPrefs.SetInt("car3state",1);
					PlayerPrefs.SetInt("carelim",3);
					AdmobManager.instance.showGameOverInterstitial();
				}
			}
			if(car4pos==lastposnum){
				if(!isresultshown){
					PlayerPrefs.SetInt("ads",1);
					isresultshown=true;
					Debug.Log("Norrobex - Show Ad");
					Time.timeScale=0;
					levelwinGUI.SetActive(true);
					car4image.SetActive(true);
					PlayerPrefs.SetInt("car4state",1);
					PlayerPrefs.SetInt("carelim",4);
					AdmobManager.instance.showGameOverInterstitial();
				}
			}
			if(car5pos==lastposnum){
				if(!isresultshown){
					PlayerPrefs.SetInt("ads",1);
					isresultshown=true;
					Debug.Log("Norrobex - Show Ad");
					Time.timeScale=0;
					levelwinGUI.SetActive(true);
					car5image.SetActive(true);
					PlayerPrefs.SetInt("car5state",1);
					PlayerPrefs.SetInt("carelim",5);
					AdmobManager.instance.showGameOverInterstitial();
				}
			}
			// Runs every frame once finish is 1, logging the last stored carelim even after the
			// result is shown.
			Debug.Log("car to eliminate : " +PlayerPrefs.GetInt("carelim"));
		}
		
		WheelHit hit1;
		
		// The || chain stops at the first grounded wheel, so hit1 holds that wheel's contact and
		// later wheels are not tested that frame. If no wheel is grounded, nothing happens.
		if(mywc2.GetGroundHit(out hit1)||mywc3.GetGroundHit(out hit1) ||mywc4.GetGroundHit(out hit1) ||mywc5.GetGroundHit(out hit1) ||mywc6.GetGroundHit(out hit1) ){
			// Reaching the finish line raises the wall and sets finish; the next frame shows the result.
			if(hit1.collider.gameObject==finishlinee && finish==0){
				carwall.SetActive(true);
				PlayerPrefs.SetInt("finish",1);
			}
		}
	}
}
