/*
 * At Start it stores routeNo under RouteNo, keeps only the route whose index matches PlayerPrefs
 * SelectedLevel, and switches off every crossing junction.
 */
using UnityEngine;

public class RouteController : MonoBehaviour {

    public GameObject[] Routes;
    public GameObject[] CrossingJunctions;
    public int routeNo,levelNum;
    
    void Start () {
        PlayerPrefs.SetInt("RouteNo", routeNo);
        levelNum = PlayerPrefs.GetInt("SelectedLevel");
        initRoutes();
        initCrossingJunctions();
    }

    void initRoutes()
    {
        for (int i=0; i<Routes.Length;i++)
        {
            // Routes that do not match are destroyed rather than hidden, so they cannot be
            // reactivated later in the scene.
            if(i == PlayerPrefs.GetInt("SelectedLevel"))
            {
                Routes[i].SetActive(true);
            }
            else
            {
                Destroy(Routes[i]);
            }
        }
    }
    void initCrossingJunctions()
    {
        for (int i = 0; i < CrossingJunctions.Length; i++)
        {
          
                CrossingJunctions[i].SetActive(false);
        }
    }
}
