/*
 * Main menu controller: opens the social, language and settings panels one at a time over BlackOut
 * and starts scenes. It writes the PlayerPrefs flags GameMode, FreeMode and Menu that the
 * selection scene reads in its Start. It also sets the static level index for free play and holds
 * the sound choice in the static SOUND, applied through the global AudioListener volume.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class SocailManager : MonoBehaviour
{
    public GameObject Menu;
    public GameObject Settings;
    public GameObject SocialBtn, SocialPanel, LangBtn, LangPanel, BlackOut;
    public static int SOUND = 1;
    public GameObject Sounds;
    public GameObject Loading;
    // Use this for initialization
    void Start()
    {
        Loading.SetActive(false);
        // Both mode flags are cleared on every menu entry, so only the button pressed next decides
        // the mode.
        PlayerPrefs.SetInt("GameMode", 0);
        PlayerPrefs.SetInt("FreeMode", 0);

    }

    // Update is called once per frame
    void Update()
    {



    }

    public void LanguageBtnClicked()
    {
        // SendMessage calls any method named ButtonClick on the components of Sounds, and it logs
        // an error if none receives it.
        Sounds.SendMessage("ButtonClick");

        Debug.Log("clicked");
        // Each open method shows BlackOut and its own panel and hides the other two; the close
        // methods hide only their own panel.
        BlackOut.SetActive(true);
        LangPanel.SetActive(true);
        if (Settings || SocialPanel)
        {
            Settings.SetActive(false);
            SocialPanel.SetActive(false);
        }
    }

    public void CloseClicked()
    {

        LangPanel.SetActive(false);

    }





    public void SocialBtnClick()
    {
        Sounds.SendMessage("ButtonClick");
        BlackOut.SetActive(true);
        SocialPanel.SetActive(true);
        if (Settings || LangPanel)
        {
            Settings.SetActive(false);
            LangPanel.SetActive(false);

        }

    }
    public void ExitClicked()
    {
        SocialPanel.SetActive(false);

    }

    public void SettingsBtn()
    {
        Sounds.SendMessage("ButtonClick");
        BlackOut.SetActive(true);
        Settings.SetActive(true);
        if (SocialPanel || LangPanel)
        {
            SocialPanel.SetActive(false);
            LangPanel.SetActive(false);
        }
    }

    public void ExitSettings()
    {
        Settings.SetActive(false);
    }


    public void openThisLink(string link)
    {
        Application.OpenURL(link);
    }




    //Menu
    public void gotoLevel(string levelName)
    {
        Sounds.SendMessage("ButtonClick");
        // Menu 0 sends the selection scene's back button to MainMenu, and GameMode 1 makes that
        // scene open on level selection.
        PlayerPrefs.SetInt("Menu", 0);
        AdInitializer.ShowStartButtonPressAdd();
        Loading.SetActive(true);
        Application.LoadLevel(levelName);
        PlayerPrefs.SetInt("GameMode", 1);
        PlayerPrefs.SetInt("FreeMode", 0);

    }

    public void selectionMenu(string levelName)
    {
        Sounds.SendMessage("ButtonClick");
        // Menu 1 makes the selection scene's back button return to vehicle selection instead of
        // MainMenu.
        PlayerPrefs.SetInt("Menu", 1);
        Loading.SetActive(true);
        Application.LoadLevel(levelName);
    }

    public void startFreePlay(string levelName)
    {
        PlayerPrefs.SetInt("GameMode", 0);
        PlayerPrefs.SetInt("FreeMode", 1);
        // Sets the static currentLevel that PlayerPositionManager reads in its Start; FreeMode 1
        // sends SelectionManager's Go button straight to the loading scene.
        PlayerPositionManager.currentLevel = 10;
        Debug.Log("Start free play: " + PlayerPositionManager.currentLevel);

        Application.LoadLevel(levelName);

    }

    public void quitGame()
    {
        Application.Quit();
    }

    public void RateUs()
    {
        AdInitializer.RateUsButtonPress();
    }

    public void MoreApps()
    {
        AdInitializer.MoreAppsButtonPress();
    }


    /// <summary>
    /// 0 mutes and 1 restores full volume; any other number is stored in SOUND but leaves the
    /// volume unchanged.
    /// </summary>
    public void SoundON_OFF(int number)
    {
        SOUND = number;
        SoundSettings();
        Debug.Log(" sound is " + SOUND);
    }

    void SoundSettings()
    {
        if (SOUND == 0)
        {
            SoundOff();

        }
        else if (SOUND == 1)
        {
            SoundOn();

        }
    }

    public void SoundOff()
    {
        AudioListener.volume = 0;
        Debug.Log(" sound is off ");
    }

    public void SoundOn()
    {
        AudioListener.volume = 1;
        Debug.Log(" sound is on ");


    }
}
