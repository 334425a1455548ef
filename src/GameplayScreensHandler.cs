/*
 * LevelDidFailed is static and turns on the failed screen of the first handler found among the
 * scene's active objects.
 */
using UnityEngine;

public class GameplayScreensHandler : MonoBehaviour {

    public GameObject LevelFailedScreen;

    public static void LevelDidFailed() {
        FindObjectOfType<GameplayScreensHandler>().LevelFailedScreen.SetActive(true);
    }
}
