using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Shows the lap text and the player's race position.
/// </summary>
public class postext : MonoBehaviour {
	Text Carpostext;
	public Text laptext;
	// Use this for initialization
	void Start () {
		Carpostext= GetComponent<Text>();
		laptext=laptext.GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
		int pos=PlayerPrefs.GetInt("playercar");
		string lapcount = PlayerPrefs.GetString ("lap");
		laptext.text=lapcount;
		// Saved position is zero-based, so one is added for display.
		Carpostext.text=""+(pos+1);
	}
}
