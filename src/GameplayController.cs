using UnityEngine;

/// <summary>
/// Holds the gameplay cameras, controls and blackout that PassengerPickHandler switches.
/// </summary>
public class GameplayController : MonoBehaviour {

    public GameObject MainCam, TrainControls, InnerCamDB, BlackOut;

    /// <summary>
    /// Shows the level's objective, the one PlayerPositionManager filled.
    /// </summary>
    public void ObjectiveTextDisplay() {
        FindObjectOfType<PlayerPositionManager>().ShowObjective();
    }
}
