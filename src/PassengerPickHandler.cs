/*
 * Hands a level over from an intro view to gameplay: Start shows this object's camera and buttons,
 * then OkBtnClick, or AnimStop after 3 s, shows a blackout; 0.8 s later the gameplay camera and
 * controls are enabled, and 1 s after that the objective is displayed.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class PassengerPickHandler : MonoBehaviour {

	public GameplayController gpController;

    public GameObject MyCamera, TrainCabin, StartBtn, fillEngineBtn;

    public bool NoStartAnim;

    void Awake() {
        if (!gpController)
            gpController = FindObjectOfType<GameplayController>();

    }

    void EnableOrDisableObjects(bool value) {

        gpController.MainCam.SetActive(value);
        gpController.TrainControls.SetActive(value);
		gpController.InnerCamDB.SetActive (value);
    }

    // Use this for initialization
    void Start () {

        if (TrainCabin != null) {
            TrainCabin.SetActive(false);
        }
        if(StartBtn != null) {
            StartBtn.SetActive(true);
        }
        if (fillEngineBtn != null) {
            fillEngineBtn.SetActive(true);
        }
        if(MyCamera != null) {
            MyCamera.SetActive(true);
        }

        // With NoStartAnim true the gameplay camera and controls are visible from the start
        // instead of waiting for the blackout sequence.
        EnableOrDisableObjects(NoStartAnim);
    }

    public void OkBtnClick() {
        Debug.Log("Ok Btn click");
        blackOutHandler();
    }

    public void AnimStop() {

        Invoke("blackOutHandler", 3);

    }

    public void blackOutHandler() {

        gpController.BlackOut.SetActive(true);
        // Invoke finds methods by name string, so renaming AllSetToGo or the other invoked methods
        // breaks the sequence.
        Invoke("AllSetToGo", 0.8f);

    }

    public void DisplayObjective() {

        gpController.ObjectiveTextDisplay();
    }
    public void AllSetToGo() {

        gpController.BlackOut.SetActive(false);

        EnableOrDisableObjects(true);

        if (MyCamera != null) {
            MyCamera.SetActive(false);
        }

        Invoke("DisplayObjective", 1f);
    
    }
}
