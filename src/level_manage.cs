/*
 * Hides level objects on a level selection screen according to the saved level. Start reads
 * "savedlevel" once, and Update hides level2 up to the saved level on every frame.
 */
using UnityEngine;

public class level_manage : MonoBehaviour {
	public GameObject level2;
	public GameObject level3;
	public GameObject level4;
	public GameObject level5;
	public GameObject level6;
	public GameObject level7;
	public GameObject level8;
	public GameObject level9;
	public GameObject level10;
	/// <summary>
	/// Read once; an unset key gives 0, which matches no branch, so every level object keeps its
	/// scene state.
	/// </summary>
	int levelreached;
	// Use this for initialization
	void Start () {
		levelreached= PlayerPrefs.GetInt("savedlevel");
		}
	
	// Update is called once per frame
	void Update () {
		// Each branch hides level2 through levelN. For example, a saved level of 4 hides level2,
		// level3 and level4. Levels 1 and 2 both hide only level2, and any value above 10 hides
		// none.
		if(levelreached == 1)
		{
			level2.SetActive(false);
		}
		if(levelreached == 2)
		{
			level2.SetActive(false);
		}
		if(levelreached == 3)
		{
			level2.SetActive(false);
			level3.SetActive(false);
		}
		if(levelreached == 4)
		{
			level2.SetActive(false);
			level3.SetActive(false);
			level4.SetActive(false);
		}
		if(levelreached == 5)
		{
			level2.SetActive(false);
			level3.SetActive(false);
			level4.SetActive(false);
			level5.SetActive(false);
		}
		if(levelreached == 6)
		{
			level2.SetActive(false);
			level3.SetActive(false);
			level4.SetActive(false);
			level5.SetActive(false);
			level6.SetActive(false);
		}
		if(levelreached == 7)
		{
			level2.SetActive(false);
			level3.SetActive(false);
			level4.SetActive(false);
			level5.SetActive(false);
			level6.SetActive(false);
			level7.SetActive(false);
		}
		if(levelreached == 8)
		{
			level2.SetActive(false);
			level3.SetActive(false);
			level4.SetActive(false);
			level5.SetActive(false);
			level6.SetActive(false);
			level7.SetActive(false);
			level8.SetActive(false);
		}
		if(levelreached == 9)
		{
			level2.SetActive(false);
			level3.SetActive(false);
			level4.SetActive(false);
			level5.SetActive(false);
			level6.SetActive(false);
			level7.SetActive(false);
			level8.SetActive(false);
			level9.SetActive(false);
		}
		if(levelreached == 10)
		{
			level2.SetActive(false);
			level3.SetActive(false);
			level4.SetActive(false);
			level5.SetActive(false);
			level6.SetActive(false);
			level7.SetActive(false);
			level8.SetActive(false);
			level9.SetActive(false);
			level10.SetActive(false);
		}
	}
}
