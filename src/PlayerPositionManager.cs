/*
 * Sets up a gameplay scene for the level index in the static currentLevel: Start shows that
 * level's entry in levelItems, toggles its LevelObjects groups, writes the objective text and
 * moves playerHolder onto the matching platform. Level 0 then waits in Update for the driver
 * Animator, fades through blackOut and flips the two groups of items[0] with ActiveObjects. Level
 * 1 does the same flip on items[1] when ButtonClick2 runs. ShowObjective is scheduled two seconds
 * after a level's objects are set: at Start for levels 2 and above, after the flip for levels 0
 * and 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerPositionManager : MonoBehaviour
{
    /// <summary>
    /// Hint object shown at Start while the PlayerPrefs key 1stLogin is still 0; GestureOff hides
    /// it and stores 1.
    /// </summary>
    public GameObject hands;
    //Buttom Animation
    public Animator buttomAnimation;

    //Carts
    public GameObject cart1;
    public GameObject cart2;
    public GameObject cart3;
    public GameObject cart4;

    //for car Animation
    private Animator anim;
    private Animator anim2;

    public GameObject taptoContinueBtn;
    public GameObject taptoContinueBtn2;

    //for car Animation
    public GameObject Driver;
    public GameObject OilFillingCamera;

    public GameObject Characters;
   

    //for Platform positions
    public GameObject[] playerPositions;

    //for level items
    public GameObject[] levelItems;

    //for Level Objects
    public LevelObjects[] items;

    //for player holder obj
    public GameObject playerHolder;

    //for static variables
    public static int currentLevel;

    //for Objectives
    public Text ObjectiveText;
    public GameObject Objective;
    public GameObject BgObjective;

    public GameObject blackOut;



    int num;
    /// <summary>
    /// Latch set in Update so the level 0 fade and object flip run only once per scene.
    /// </summary>
    bool itemsActive;

    private void Awake()
    {
    }



    // Use this for initialization
    void Start()
    {


        // Both Animators are cached first; on level 0 Update reads anim every frame, so Driver
        // must carry an Animator.
        anim = Driver.GetComponent<Animator>();
        anim2 = OilFillingCamera.GetComponent<Animator>();

        // GetInt returns 0 for an unset key, so the hand hint appears until GestureOff has stored
        // 1.
        if (PlayerPrefs.GetInt("1stLogin") == 0)
        {
            hands.SetActive(true);
        }

       

        showHideLevelItems(currentLevel);
        LevelItemsActivate(currentLevel);
        ObjectiveTexts(currentLevel);

        // Without a holder the platform setup is skipped entirely, so every entry in
        // playerPositions stays as the scene placed it.
        if (playerHolder)
        {
            setPlayerPosition(currentLevel);
        }
    }


    /// <summary>
    /// Applies items[num]: its activeObjects are switched on and its inactiveObjects off. The loop
    /// only matches an in-range index, so a num beyond items changes nothing. Levels 0 and 1 get
    /// their objective later from ActiveObjects and Active2ndLevelObjects, so only 2 and above
    /// schedule it here.
    /// </summary>
    void LevelItemsActivate(int num)
    {
        

        Debug.Log("Call"+num);

       
            for (int i = 0; i < items.Length; i++)
            {
                Debug.Log(i);

                if (i == num)
                {
                    for (int j = 0; j < items[i].activeObjects.Length; j++)
                    {

                        items[i].activeObjects[j].SetActive(true);

                    }

                    for (int j = 0; j < items[i].inactiveObjects.Length; j++)
                    {
                        Debug.Log(items[i].inactiveObjects[j].name);
                        items[i].inactiveObjects[j].SetActive(false);


                    }

                   

                        if (num >= 2)
                        {

                            Invoke("ShowObjective", 2f);
                        }
                    
                }

            }
    }


    // Update is called once per frame
    void Update()
    {

        int i = 0;

        Debug.Log(i);

        // Level 0 waits for the driver animation to reach "Finished" or for ButtonClick to disable
        // the animator, once.
        if (currentLevel == 0 && !itemsActive)
        {


            if (anim.GetCurrentAnimatorStateInfo(0).IsName("Finished") || anim.enabled == false)
            {
                Debug.Log("Finished");
                itemsActive = true;

                // The hand hint is dismissed and the first-login flag saved 7 s after the intro is
                // detected as done.
                Invoke("GestureOff", 7f);

                blackOut.SetActive(true);

               
                // The flip runs 0.5 s after blackOut appears, so it happens behind it;
                // ActiveObjects hides blackOut again.
                Invoke("ActiveObjects", 0.5f);

                // Turns the Animator back on in case ButtonClick disabled it; itemsActive already
                // keeps this branch from firing again.
                anim.enabled = true;
            }
           

        }




    }




    /// <summary>
    /// Reverses what Start did for items[0]: its inactiveObjects are now shown and its
    /// activeObjects hidden. Index 0 is fixed, so this only applies to level 0.
    /// </summary>
    public void ActiveObjects()
    {
        int i = 0;
        
        blackOut.SetActive(false);

        for (int j = 0; j < items[i].inactiveObjects.Length; j++)
        {
            Debug.Log(items[i].inactiveObjects[j].name);
            items[i].inactiveObjects[j].SetActive(true);


        }

        for (int j = 0; j < items[i].activeObjects.Length; j++)
        {
            Debug.Log(items[i].activeObjects[j].name);
            items[i].activeObjects[j].SetActive(false);
           

        }


       

        Invoke("ShowObjective", 2f);

        

    }


    /// <summary>
    /// Lets the player skip the intro: a disabled Animator satisfies the Update check on the next
    /// frame.
    /// </summary>
    public void ButtonClick()
    {

        Debug.Log("Buton click ...........................");

        anim.enabled = false;

    }

    /// <summary>
    /// Storing 1 stops Start from showing hands in later sessions.
    /// </summary>
    public void GestureOff()
    {
        PlayerPrefs.SetInt("1stLogin", 1);
        hands.SetActive(false);
    }


    /// <summary>
    /// Level 1 counterpart of the Update path: shows blackOut and runs the flip 0.5 s later.
    /// </summary>
    public void ButtonClick2()
    {


        blackOut.SetActive(true);
        Invoke("Active2ndLevelObjects", 0.5f);

 
    }

    /// <summary>
    /// Same group flip as ActiveObjects but on items[1], and it also hides the second
    /// tap-to-continue button.
    /// </summary>
    public void Active2ndLevelObjects()
    {
        blackOut.SetActive(false);
        int i = 1;
        Debug.Log(i);

        taptoContinueBtn2.SetActive(false);

        Invoke("ShowObjective", 2f);


        for (int j = 0; j < items[i].inactiveObjects.Length; j++)
        {
            Debug.Log(items[i].inactiveObjects[j].name);
            items[i].inactiveObjects[j].SetActive(true);


        }

        for (int j = 0; j < items[i].activeObjects.Length; j++)
        {

            Debug.Log(items[i].activeObjects[j].name);
            items[i].activeObjects[j].SetActive(false);

        }

    }

    //for showing hidding items
    void showHideLevelItems(int num)
    {
        // Keeps only the entry at num active; e.g. num 1 with three entries gives inactive,
        // active, inactive. An out-of-range num leaves every entry inactive.
        for (int i = 0; i < levelItems.Length; i++)
        {
            levelItems[i].SetActive(i == num);
        }
    }



    /// <summary>
    /// Copies position and rotation from playerPositions[num] onto playerHolder and deactivates
    /// every other platform, while the chosen one keeps its state. With no matching index, all are
    /// deactivated and the holder stays where it is.
    /// </summary>
    void setPlayerPosition(int num)
    {
        for (int i = 0; i < playerPositions.Length; i++)
        {
            if (i == num)
            {
                playerHolder.transform.position = playerPositions[i].transform.position;
                playerHolder.transform.rotation = playerPositions[i].transform.rotation;
            }
            else
            {
                playerPositions[i].SetActive(false);

            }
        }
    }

    /// <summary>
    /// Only level 0 has its own text; every other value, including the default, gets the same
    /// tanker line.
    /// </summary>
    void ObjectiveTexts(int num)
    {

        switch (num)
        {
            case 0:
                ObjectiveText.text = "your Driver is ready to go. Now take engine to the Oil Tank Station";
                break;

            case 1:
                ObjectiveText.text = "Take oil tanker train to the nearest station";

                break;

            case 2:
                ObjectiveText.text = "Take oil tanker train to the nearest station";

                break;

            default:
                ObjectiveText.text = "Take oil tanker train to the nearest station";

                break;
        }

    }

    public void ShowObjective()
    {
        // Unity's implicit bool makes this a no-op when Objective is unassigned or destroyed.
        if (Objective)
        {
            Objective.SetActive(true);
        }
    }

    /// <summary>
    /// Hides only BgObjective; Objective itself stays active.
    /// </summary>
    public void HideO()
    {

        BgObjective.SetActive(false);

    }

}
