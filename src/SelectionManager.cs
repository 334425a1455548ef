/*
 * Drives the selection scene: Start chooses between the vehicle panel and the level panel from
 * PlayerPrefs flags written by the main menu. The button handlers switch panels behind BlackOut or
 * load scenes by name. The chosen train, cart, environment and weather are kept in static fields,
 * so they outlast the scene load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SelectionManager : MonoBehaviour
{
    /// <summary>
    /// Weather starts at 2 until selectWeather runs; the other static selections start at 0.
    /// </summary>
    public static int SELECTED_WEATHER = 2;
    public static int SELECTED_TRAIN;
    public static int SELECTED_CART;
    public static int SELECTED_ENVIRNMENT;
    public GameObject vehicle, vehicleCam;
    public GameObject VehicleSelectionCanvas, LevelSelection;
    public GameObject BlackOut;
    void Start()
    {

 
        // GameMode 1, set by the menu's gotoLevel, opens level selection directly; FreeMode and
        // the default case both show vehicle selection.
        if (PlayerPrefs.GetInt("GameMode") == 1)
        {

            
            VehicleSelectionCanvas.SetActive(false);
            Debug.Log("GameMode");
            LevelSelection.SetActive(true);
            vehicle.SetActive(false);
            vehicleCam.SetActive(false);

        }
        else if (PlayerPrefs.GetInt("FreeMode") == 1)
        {
            Debug.Log("FreeMode");
            VehicleSelectionCanvas.SetActive(true);
            vehicle.SetActive(true);
            vehicleCam.SetActive(true);
            LevelSelection.SetActive(false);
        }
        else
        {
            VehicleSelectionCanvas.SetActive(true);
            vehicle.SetActive(true);
            vehicleCam.SetActive(true);
            LevelSelection.SetActive(false);
        }
    }

    public void GoBtnClick()
    {

        // Free play skips level selection and loads the loading scene; otherwise the switch to
        // level selection waits 0.5 s.
        if (PlayerPrefs.GetInt("FreeMode") == 1)
        {
            Application.LoadLevel("loading");

        }
        else
        {
            Invoke("GoBtnClickAfterDelay", .5f);
        }

    }


    public void GoBtnClickAfterDelay()
    {
        BlackOut.SetActive(false);
        LevelSelection.SetActive(true);
        VehicleSelectionCanvas.SetActive(false);
        vehicle.SetActive(false);
        vehicleCam.SetActive(false);
    }

    public void LevelGoBtnClick()
    {


        Application.LoadLevel("loading");


    }

    public void startGameNow()
    {
        Application.LoadLevel("loading");
    }

    public void backToMain()
    {
        Application.LoadLevel("MainMenu");
    }

    public void BackToVehicleSelection()
    {
        // BlackOut is shown on both paths. Menu is 1 when the menu's selectionMenu opened this
        // scene, and then BlackOutController clears BlackOut 0.5 s later and restores vehicle
        // selection; otherwise MainMenu is loaded.
        BlackOut.SetActive(true);
        if (PlayerPrefs.GetInt("Menu") == 1)
        {
             
            Invoke("BlackOutController", .5f);

           
        }
        else
        {
            Application.LoadLevel("MainMenu");
        }



    }
    /// <summary>
    /// Inverse of GoBtnClickAfterDelay, restoring the vehicle panel, model and camera.
    /// </summary>
    public void BlackOutController()
    {
        BlackOut.SetActive(false);
        LevelSelection.SetActive(false);
        VehicleSelectionCanvas.SetActive(true);
        vehicle.SetActive(true);
        vehicleCam.SetActive(true);
    }


    public void selectTrain(int trainNumber)
    {
        Debug.Log("Selected Train Is :" + trainNumber);
        SELECTED_TRAIN = trainNumber;
    }

    public void selectCart(int cartNumber)
    {
        Debug.Log("Selected Cart Is :" + cartNumber);
        SELECTED_CART = cartNumber;
    }

    public void selectEnvirnmnet(int envirnmnetNumber)
    {
        Debug.Log("Selected Envirment Is :" + envirnmnetNumber);
        SELECTED_ENVIRNMENT = envirnmnetNumber;
    }


    public void selectWeather(int WeatherNumber)
    {
        Debug.Log("Selected Weather Is :" + WeatherNumber);
        SELECTED_WEATHER = WeatherNumber;
    }

    public void WatchVideoAd()
    {
        AdInitializer.ShowUnityAdIncentivized();
        Debug.Log(" i m here in ShowUnityAdIncentivized Click");

    }
}
