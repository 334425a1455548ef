/*
 * Runs the train carousel in the selection scene: one train from Trains is active at a time, and
 * its LockController supplies the speed, brake and price labels and the lock state. Next and
 * previous move the index one step, then swap the visible train behind BlackOut after a short
 * Invoke. Every frame, Update refreshes the coin label from PlayerPrefs and the select button from
 * the current lock state. Selecting an unlocked train records it and hands over to
 * SelectionManager.GoBtnClick; selecting a locked one opens a purchase dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class VecicleSelectionController : MonoBehaviour
{
    //Bottom Menu texts
    [Header("Bottom Menu Texts")]
    [SerializeField]
    Text speed;
    [SerializeField]
    Text brake;
    [SerializeField]
    Text trainPrice;

    //Selection Buttons
    [Header("Selection Buttons")]
    [SerializeField]
    GameObject nextButton;
    [SerializeField]
    GameObject prevButton;


    //Lock Menu
    [Header("Lock Menu")]
    [SerializeField]
    GameObject lockedMenu;


    public int totalCoins;
    public GameObject[] VehicleParts;
    public Text CoinsText, SelectionBtn, DescriptionText;
    public GameObject[] Trains;
    /// <summary>
    /// Index into Trains of the train on show; the next and previous handlers keep it between 0 and
    /// 3.
    /// </summary>
    public int CurrentSelectedVehicleNum;
    public GameObject CanPurchaseDialog, CannotPurchaseDialog,BlackOut;
    public SelectionManager selectionManager;
    public GameObject SelectedBtn;

    void Start()
    {

        selectionManager = FindObjectOfType<SelectionManager>();
        // totalCoins holds the balance at start; the coin label and PurchaseHandler re-read TotalCoins.
        totalCoins = PlayerPrefs.GetInt("TotalCoins");
        CanPurchaseDialog.SetActive(false);
        CannotPurchaseDialog.SetActive(false);

        // Index 0 has nothing before it, so the previous button starts hidden.
        prevButton.SetActive(false);

        CurrentSelectedVehicleNum = 0;
        Trains[CurrentSelectedVehicleNum].SetActive(true);

        speed.text = Trains[CurrentSelectedVehicleNum].GetComponent<LockController>().speed;
        brake.text = Trains[CurrentSelectedVehicleNum].GetComponent<LockController>().brake;
        trainPrice.text = Trains[CurrentSelectedVehicleNum].GetComponent<LockController>().price.ToString() + " Coins!";

        lockedMenu.SetActive(false);
    }



    void Update()
    {
        CoinsText.text = PlayerPrefs.GetInt("TotalCoins").ToString();

        // Rechecked each frame, so any change to islocked shows on the button by the next frame.
        LockUnlock(CurrentSelectedVehicleNum);
    }



    /// <summary>
    /// Clears islocked on every train only when PlayerPrefs UnlockAll is 1; the change is made on
    /// the components and is not saved here.
    /// </summary>
    public void unlockAll()
    {
        if (PlayerPrefs.GetInt("UnlockAll") == 1)
        {
            for (int i = 0; i < Trains.Length; i++)
            {
                Trains[i].GetComponent<LockController>().islocked = false;

                Debug.Log("unlockAll Button Clicked.");
                Debug.Log("Button is ." + Trains[i].name);
            }

        }
    }


    /// <summary>
    /// Puts mat into every material slot of every renderer in VehicleParts. Renderer.materials
    /// returns a copy of the array, so each slot change is written back by reassigning the whole
    /// array.
    /// </summary>
    public void ChangingColor(Material mat)
    {
        for (int j = 0; j < VehicleParts.Length; j++)
        {
            for (int i = 0; i < VehicleParts[j].GetComponent<Renderer>().materials.Length; i++)
            {
                Material[] tempmat = VehicleParts[j].GetComponent<Renderer>().materials;
                tempmat[i] = mat;
                VehicleParts[j].GetComponent<Renderer>().materials = tempmat;

            }

        }


    }

    public void OnButtonClickToChangeColor(Material mat)
    {
        ChangingColor(mat);
    }

    /// <summary>
    /// Locked trains go to the purchase check. Unlocked ones are recorded in the static
    /// SELECTED_TRAIN and under PlayerPrefs CurrentSelectedVehicleNum before SelectionManager
    /// continues: straight to loading in free play, otherwise to level selection after 0.5 s.
    /// </summary>
    public void SelectedBtnClick()
    {
        if (Trains[CurrentSelectedVehicleNum].GetComponent<LockController>().islocked)
        {
            Debug.Log("i m here in if...!!!");
            PurchaseHandler(CurrentSelectedVehicleNum);
        }
        else
        {
            Debug.Log("i m here in else...!!!");
            SelectionManager.SELECTED_TRAIN = CurrentSelectedVehicleNum;
            PlayerPrefs.SetInt("CurrentSelectedVehicleNum", CurrentSelectedVehicleNum);
            Debug.Log("SelectedVehicleNum is " + CurrentSelectedVehicleNum);
            selectionManager.GoBtnClick();



        }


    }


    public void PurchaseHandler(int i)
    {

        // The balance must exceed the price: 600 coins against a price of 500 opens
        // CanPurchaseDialog, and 500 against 500 opens CannotPurchaseDialog.
        if (PlayerPrefs.GetInt("TotalCoins") > Trains[i].GetComponent<LockController>().price)
            CanPurchaseDialog.SetActive(true);
        else
            CannotPurchaseDialog.SetActive(true);
    }




    /// <summary>
    /// Only the entry equal to selected is touched. An unlocked train shows Select and hides the
    /// first child of SelectedBtn; a locked one shows its price and that child. An index outside
    /// Trains changes nothing.
    /// </summary>
    public void LockUnlock(int selected)
    {

        for (int i = 0; i < Trains.Length; i++)
        {
            if (i == selected)
            {
                CurrentSelectedVehicleNum = selected;

                if (!Trains[i].GetComponent<LockController>().islocked)
                {

                    SelectionBtn.text = "Select";
                    SelectedBtn.transform.GetChild(0).gameObject.SetActive(false);
                }
                else
                {
                    SelectionBtn.text = Trains[i].GetComponent<LockController>().price.ToString();
                    SelectedBtn.transform.GetChild(0).gameObject.SetActive(true);
                }

            }
        }

    }

    public void YesBtnClick()
    {
        // The train's own LockController does the buying, the dialog then closes, and Update shows
        // the resulting lock state.
        Trains[CurrentSelectedVehicleNum].GetComponent<LockController>().Purchase();


        CanPurchaseDialog.SetActive(false);
    }

    public void NoBtnClick()
    {
        CanPurchaseDialog.SetActive(false);
    }

    public void OkBtnClick()
    {
        CannotPurchaseDialog.SetActive(false);
    }

    public void nextButtonPressed()
    {
        // The index stops at 3, and reaching 3 hides the next button; e.g. from 2 it becomes 3,
        // and showNextTrain then shows train 3 and hides train 2.
        if (CurrentSelectedVehicleNum < 3)
        {
            BlackOut.SetActive(true); 
            CurrentSelectedVehicleNum += 1;

            prevButton.SetActive(true);

            if (CurrentSelectedVehicleNum >= 3)
            {
                nextButton.SetActive(false);
            }

            // The swap runs 0.05 s later with BlackOut already shown, so the change happens behind
            // it.
            Invoke("showNextTrain", 0.05f);
     
        }
        
    }


    /// <summary>
    /// Mirror of nextButtonPressed, except that BlackOut is raised by showPrevTrain instead of
    /// here.
    /// </summary>
    public void prevButtonPressed()
    {
        if(CurrentSelectedVehicleNum > 0)
        {
            CurrentSelectedVehicleNum -= 1;

            nextButton.SetActive(true);

            if (CurrentSelectedVehicleNum <= 0)
            {
                prevButton.SetActive(false);
            }

            Invoke("showPrevTrain", 0.05f);

           

        }
    }




    void showNextTrain()
    {
        BlackOut.SetActive(true);
        Trains[CurrentSelectedVehicleNum].SetActive(true);
        // Relies on the index having moved up exactly one step, so the train just left is at index
        // minus one.
        Trains[CurrentSelectedVehicleNum - 1].SetActive(false);
        speed.text = Trains[CurrentSelectedVehicleNum].GetComponent<LockController>().speed;
        brake.text = Trains[CurrentSelectedVehicleNum].GetComponent<LockController>().brake;
        trainPrice.text = Trains[CurrentSelectedVehicleNum].GetComponent<LockController>().price.ToString() + " Coins!";

        // lockedMenu follows the lock state of the newly shown train.
        if (Trains[CurrentSelectedVehicleNum].GetComponent<LockController>().islocked)
        {
            lockedMenu.SetActive(true);
        }
        else
        {
            lockedMenu.SetActive(false);
        }

       

        // BlackOut is cleared 0.2 s after the swap.
        Invoke("removeBlackout", 0.2f);
    }

    void showPrevTrain()
    {
        BlackOut.SetActive(true);
        Trains[CurrentSelectedVehicleNum].SetActive(true);
        // The train just left is at index plus one, since the previous handler moves the index
        // down exactly one step.
        Trains[CurrentSelectedVehicleNum + 1].SetActive(false);
        speed.text = Trains[CurrentSelectedVehicleNum].GetComponent<LockController>().speed;
        brake.text = Trains[CurrentSelectedVehicleNum].GetComponent<LockController>().brake;
        trainPrice.text = Trains[CurrentSelectedVehicleNum].GetComponent<LockController>().price.ToString() + " Coins!";

        if (Trains[CurrentSelectedVehicleNum].GetComponent<LockController>().islocked)
        {
            lockedMenu.SetActive(true);
        }
        else
        {
            lockedMenu.SetActive(false);
        }

       
        Invoke("removeBlackout", 0.2f);
    }

    void removeBlackout()
    {
        BlackOut.SetActive(false);
    }
}
