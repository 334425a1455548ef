/*
 * Fails the level when a collider tagged train enters this trigger: the crash image shows for 1.5
 * s, then it is hidden and GameplayScreensHandler's static LevelDidFailed is called.
 */
using UnityEngine;

public class TrainCrash : MonoBehaviour
{
    public GameObject CrashImage;
    public Rigidbody TrainEngine;
    GameplayScreensHandler GPSH;

    void Start()
    {
        GPSH = FindObjectOfType<GameplayScreensHandler>();

    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("train"))
        {
            CrashImage.SetActive(true);
            Invoke("GameFailedDueToCrash", 1.5f);
        }
    }


    public void GameFailedDueToCrash()
    {
        CrashImage.SetActive(false);
        GameplayScreensHandler.LevelDidFailed();
    }
}
