using UnityEngine;

/// <summary>
/// Logs each lifecycle call; Update logs every frame.
/// </summary>
public class Testing : MonoBehaviour
{

    void Awake()
    {
        Debug.Log("Inside awake................");
    }

    // Use this for initialization
    void Start()
    {
        Debug.Log("Inside start................");
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log("Inside update................");
    }
}
