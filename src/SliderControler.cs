/*
 * Turns a UI slider into a three-way switch: each frame it snaps the value to -1, 0 or 1. It
 * colours the matching indicator green and the others red, and raises one of moveLeft, moveCenter
 * or moveRight.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderControler : MonoBehaviour {

    public Slider slider;
    public bool moveLeft, moveCenter, moveRight;

    public GameObject LeftLight, CenterLight, RightLight;
    public bool isCrossingSliderActive;


    // Use this for initialization
    void Start () {
        slider.value = 0;

        LeftLight.GetComponent<Image>().color = Color.red;
        CenterLight.GetComponent<Image>().color = Color.green;
        RightLight.GetComponent<Image>().color = Color.red;
	}
	
	// Update is called once per frame
	void Update () {

        if(slider)
        {
            // Bands: below -0.5 snaps left, between -0.5 and 0.5 centre, above 0.5 right; e.g. 0.7
            // becomes 1. Exactly -0.5 or 0.5 matches no band and is left unsnapped. A snapped
            // value stays in its band, so the branch repeats every frame.
            if (slider.value >= -1 && slider.value < -0.5f)
            {
                slider.value = -1;
                AssignColor(Color.green, Color.red, Color.red);
                moveLeft = true;
            }
            else if (slider.value > -0.5f && slider.value < 0.5f)
            {
                slider.value = 0;
                AssignColor(Color.red, Color.green, Color.red);
                moveCenter = true;
            }
            else if (slider.value > 0.5f && slider.value <= 1)
            {
                slider.value = 1;
                AssignColor(Color.red, Color.red, Color.green);
                moveRight = true;
            }

        }

        
	}

    /// <summary>
    /// Clears all three flags before the caller sets one, so at most one is true after a snap.
    /// </summary>
    void AssignColor(Color leftC, Color centerC, Color rightC)
    {
        moveLeft = false;
        moveCenter = false;
        moveRight = false;
        LeftLight.GetComponent<Image>().color = leftC;
        CenterLight.GetComponent<Image>().color = centerC;
        RightLight.GetComponent<Image>().color = rightC;
    }

    /// <summary>
    /// Recentres only when no crossing slider is active; the move flags are left for the next
    /// Update to set.
    /// </summary>
    public void GoStraight()
    {

        if (!isCrossingSliderActive)
        {

            slider.value = 0;

            LeftLight.GetComponent<Image>().color = Color.red;
            CenterLight.GetComponent<Image>().color = Color.green;
            RightLight.GetComponent<Image>().color = Color.red;
        }
    }

   
}
