/*
 * Drives one clickable menu button whose role comes from the public bool fields set on each
 * instance. Start clears the static playerenter.points and removes a loock button once the saved
 * "chalenge" key equals 1. Pressing tints the renderer yellow. Releasing restores white and runs
 * every action whose flag is set, mostly loading a scene while moreGamesPanel is inactive and
 * BackButton.instance.isExitGamePanelHidden() returns true. Level buttons record the chosen level
 * through PlayerPrefsManager and report it to analytics before loading its scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class mainmenu : MonoBehaviour
{

	/// <summary>
	/// The checks in OnMouseUp are independent ifs, so a button with several flags set runs each
	/// matching action in order.
	/// </summary>
	public bool play;
	public bool armor;

	public bool update;

	public bool challenge;

	public bool rate;

	public bool more;
	public GameObject load;

	public GameObject moreGamesPanel;
	public bool   loock;
	public GameObject promotionButton;
	/// <summary>
	/// Indexed by level number. Every release reads entries 1 to 10, so the array needs at least 11
	/// entries, and entry 0 is never read.
	/// </summary>
	public bool[] level;
	private Renderer ren;
	private int index;
	void Start ()
	{

                playerenter.points = 0;

                // Destroy takes effect at the end of the frame, so the GetComponent call below
                // still runs.
                if (loock == true && PlayerPrefs.GetInt ("chalenge") == 1) {
			Destroy (gameObject);
		}
		ren = GetComponent<Renderer> ();
	}
	
	private void OnMouseDown ()
	{

		
		// Needs a Renderer on this object. Reading material gives this object its own material
		// instance, so other buttons keep their colour.
		ren.material.color = Color.yellow;
		
	}

	private void OnMouseUp ()
	{

		
		ren.material.color = Color.white;
		
		if (play == true && moreGamesPanel.activeSelf == false && BackButton.instance.isExitGamePanelHidden ()) {
            
            // SetAnalytics treats a last scene name of "Home" as a fresh start.
            PlayerPrefsManager.SetlastSceneName("Home");
			Application.LoadLevel ("levelselect");

		}

		if (armor == true && moreGamesPanel.activeSelf == false && BackButton.instance.isExitGamePanelHidden ()) {
			Application.LoadLevel ("armory");
		}

		if (update == true && moreGamesPanel.activeSelf == false && BackButton.instance.isExitGamePanelHidden ()) {
			Application.LoadLevel ("upgrade");
		}
		
		// The challenge scene opens only once the saved "chalenge" key equals 1, the same value
		// that removes loock buttons in Start.
		if (challenge == true && moreGamesPanel.activeSelf == false && BackButton.instance.isExitGamePanelHidden () && PlayerPrefs.GetInt ("chalenge") == 1) {
			SceneManager.LoadScene ("chalenge");
		}

		if (rate == true && moreGamesPanel.activeSelf == false && BackButton.instance.isExitGamePanelHidden ()) {
			
			Application.OpenURL ("http://play.google.com/store/apps/details?id=com.me.galaxy.under.fire");
			Debug.Log (Application.productName);
		}
		if (more == true && BackButton.instance.isExitGamePanelHidden ()) {

			moreGamesPanel.SetActive (true);
                       
		}
        
		// Level 1 has no unlock check and calls AnalyticsManager.LevelStart directly instead of
		// going through SetAnalytics.
		if (level [1] == true) {

			promotionButton.SetActive (false);
			Instantiate(load,Vector2.zero,Quaternion.identity);

                        PlayerPrefsManager.SetCurrentLevel(1);
                        
                        AnalyticsManager.LevelStart();
                        Application.LoadLevel ("level1");

		}
		
		// Level n unlocks when the saved "level" value is at least n. For example, a saved 3 lets
		// buttons 2 and 3 load but not 4.
		if (level [2] == true && PlayerPrefs.GetInt ("level") >= 2) {

			promotionButton.SetActive (false);
			Instantiate(load,Vector2.zero,Quaternion.identity);
			PlayerPrefsManager.SetCurrentLevel(2);
            SetAnalytics();
            Application.LoadLevel ("level2");

		}
		
		if (level [3] == true && PlayerPrefs.GetInt ("level") >= 3) {

			promotionButton.SetActive (false);
			PlayerPrefsManager.SetCurrentLevel(3);
			Instantiate(load,Vector2.zero,Quaternion.identity);
            SetAnalytics();
            Application.LoadLevel ("level3");

		}
		
		if (level [4] == true && PlayerPrefs.GetInt ("level") >= 4) {

			promotionButton.SetActive (false);
			PlayerPrefsManager.SetCurrentLevel(4);
			Instantiate(load,Vector2.zero,Quaternion.identity);
            SetAnalytics();
            Application.LoadLevel ("level4");

		}
		
		if (level [5] == true && PlayerPrefs.GetInt ("level") >= 5) {

			promotionButton.SetActive (false);
			PlayerPrefsManager.SetCurrentLevel(5);
			Instantiate(load,Vector2.zero,Quaternion.identity);
            SetAnalytics();
            Application.LoadLevel ("level5");

		}
		
		if (level [6] == true && PlayerPrefs.GetInt ("level") >= 6) {

			promotionButton.SetActive (false);
			PlayerPrefsManager.SetCurrentLevel(6);
			Instantiate(load,Vector2.zero,Quaternion.identity);
            SetAnalytics();
            Application.LoadLevel ("level6");

		}
		
		if (level [7] == true && PlayerPrefs.GetInt ("level") >= 7) {

			promotionButton.SetActive (false);
			PlayerPrefsManager.SetCurrentLevel(7);
			Instantiate(load,Vector2.zero,Quaternion.identity);
            SetAnalytics();
            Application.LoadLevel ("level7");

		}
		
		if (level [8] == true && PlayerPrefs.GetInt ("level") >= 8) {

			promotionButton.SetActive (false);
			PlayerPrefsManager.SetCurrentLevel(8);
			Instantiate(load,Vector2.zero,Quaternion.identity);
            SetAnalytics();
            Application.LoadLevel ("level8");

		}
		
		if (level [9] == true && PlayerPrefs.GetInt ("level") >= 9) {

			promotionButton.SetActive (false);
			PlayerPrefsManager.SetCurrentLevel(9);
			Instantiate(load,Vector2.zero,Quaternion.identity);
            SetAnalytics();
            Application.LoadLevel ("level9");

		}
		
		if (level [10] == true && PlayerPrefs.GetInt ("level") >= 10) {

			promotionButton.SetActive (false);

		
			
			PlayerPrefsManager.SetCurrentLevel(10);
			Instantiate(load,Vector2.zero,Quaternion.identity);
            SetAnalytics();
            Application.LoadLevel ("level10");

		}
		
	}


    /// <summary>
    /// Chooses the analytics event from the last scene name in PlayerPrefsManager. Exactly "Home"
    /// gives LevelStart, and any other value gives NextLevel.
    /// </summary>
    private void SetAnalytics()
    {
        var LastSceneName = PlayerPrefsManager.GetlastSceneName();
        if(LastSceneName == "Home")
        { AnalyticsManager.LevelStart(); }
        else
        { AnalyticsManager.NextLevel(); }
    }

}
