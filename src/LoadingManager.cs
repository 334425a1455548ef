/*
 * Start hides all fact panels, starts loading the LevelName scene in the background and reveals
 * one random fact; Update mirrors load progress on the slider and lets the scene switch in.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class LoadingManager : MonoBehaviour {

    public string LevelName;
    public Slider loadingSlider;

    AsyncOperation asyncOper;

	public GameObject Fact1, Fact2, Fact3, Fact4, Fact5;

	float num;

	// Use this for initialization
	void Start () {
		Fact1.SetActive (false);
		Fact2.SetActive (false);
		Fact3.SetActive (false);
		Fact4.SetActive (false);
		Fact5.SetActive (false);

        startLoading();
		FactsShowing ();

    }

    public void startLoading() {
        StartCoroutine(load());
    }

	public void FactsShowing(){
		// The integer overload excludes the upper bound, so num is 0 to 4, one value per fact.
		int num = Random.Range(0, 5);

		if (num == 0) {
			Fact1.SetActive (true);
		}

		if (num == 1) {
			Fact2.SetActive (true);
		}

		if (num == 2) {
			Fact3.SetActive (true);
		}

		if (num == 3) {
			Fact4.SetActive (true);
		}

		if (num == 4) {
			Fact5.SetActive (true);
		}




	}

    IEnumerator load() {
        asyncOper = Application.LoadLevelAsync(LevelName);
        // While activation is held back, Unity stops progress at 0.9, which is why Update switches
        // at 0.8 rather than 1.
        asyncOper.allowSceneActivation = false;
        yield return asyncOper;
    }

    public void ActivateScene() {
        asyncOper.allowSceneActivation = true;
    }

    // Update is called once per frame
    void Update() {


        loadingSlider.value = asyncOper.progress;

        if (asyncOper.progress > 0.8f) {
            ActivateScene();
        }
    }

}
