using UnityEngine;

/// <summary>
/// Sits on the Sounds object and receives SendMessage("ButtonClick") from the menu.
/// </summary>
public class SoundController : MonoBehaviour {

    public void ButtonClick() {
        GetComponent<AudioSource>().Play();
    }
}
