/*
 * Reads per-level unlock flags from PlayerPrefs, enables or disables the level-select toggles to
 * match, and pre-selects the last toggle in the first unbroken run of enabled ones. Awake must
 * read the flags before Start copies them into levelLocks and applies them. The button handlers
 * store the chosen level and load the loading, level-selection or MainMenu scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelLockManager : MonoBehaviour {

	public GameObject levelSelectionBTNs, SelectionPanel, LevelSelection;

    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, so a level whose flag was never saved counts
    /// as locked.
    /// </summary>
    int levelTwo;
    int levelThere;
    int levelFour;
    int levelFive;
    int levelSix;
    int levelSeven;
    int levelEight;
    int levelNine;
    int levelTen;

    // Use this for initialization
    void Awake() {
        levelTwo = PlayerPrefs.GetInt("levelTwo");
        levelThere = PlayerPrefs.GetInt("levelThere");
        levelFour = PlayerPrefs.GetInt("levelFour");
        levelFive = PlayerPrefs.GetInt("levelFive");
        levelSix = PlayerPrefs.GetInt("levelSix");
        levelSeven = PlayerPrefs.GetInt("levelSeven");
        levelEight = PlayerPrefs.GetInt("levelEight");
        levelNine = PlayerPrefs.GetInt("levelNine");
        levelTen = PlayerPrefs.GetInt("levelTen");
    }

    void Start () {

        // Index 0 is left unset because the first level has no flag; its toggle is enabled
        // separately below.
        levelLocks[1] = levelTwo;
        levelLocks[2] = levelThere;
        levelLocks[3] = levelFour;
        levelLocks[4] = levelFive;
        levelLocks[5] = levelSix;
        levelLocks[6] = levelSeven;
        levelLocks[7] = levelEight;
        levelLocks[8] = levelNine;
        levelLocks[9] = levelTen;

        lockUnlock();

        buttons[0].GetComponent<Toggle>().interactable = true;

        if (PlayerPositionManager.currentLevel != 10) {
            ToggleManager();
        }


    }
	
    public GameObject[] buttons;
    int[] levelLocks = new int[10];

    void lockUnlock() {
        // Starting at 1 pairs buttons[i] with levelLocks[i]; any nonzero flag enables the toggle.
        for(int i = 1; i < levelLocks.Length; ++ i) {
            int num = levelLocks[i];

            if (num == 0) {

                Debug.Log("value of num is now  " + num);
                buttons[i].transform.GetComponent<Toggle>().interactable = false;
            }
            else {
                buttons[i].transform.GetComponent<Toggle>().interactable = true;
            }
        }
    }

    void ToggleManager(){
        int i = 0;
        // Counts toggles up to the first disabled one. Example: flags for levels two and three set
        // and four unset gives i = 3, so buttons[2] is switched on; with every toggle enabled, i
        // equals buttons.Length and the last one is chosen.
        for(int j=0; j < buttons.Length; j++)
        {

            if(buttons[j].transform.GetComponent< Toggle >().interactable == false)
            {
                break;
            }
            i++;
             
        }

        Debug.Log("What is i: "+i);

        buttons[i - 1].transform.GetComponent<Toggle>().isOn = true;
    }
    

    public void startLevel(int levelNumber) {
        PlayerPositionManager.currentLevel = levelNumber;
        PlayerPrefs.SetInt("SelectedLevel", levelNumber);
        Debug.Log("Start Level/ PlayerPositionManager.currentLevel: "+ levelNumber);
    }

	public void GoBtnClick(){
		// FreeMode 1 skips the level-selection panel and goes straight to the loading scene.
		if (PlayerPrefs.GetInt ("FreeMode") == 1) {
			Application.LoadLevel ("loading");
		} else {
			LevelSelection.SetActive (true);
			SelectionPanel.SetActive (false);
		}
	}

    public void LevelGoBtnClick() {
        Application.LoadLevel("loading");
    }

    public void startGameNow() {
        Application.LoadLevel("loading");
    }
    public void backToMain() {
        
        Application.LoadLevel("MainMenu");
    }

}
