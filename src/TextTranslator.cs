/*
 * Fills the Text on the same object with Language.Get(KEY) whenever the object is enabled or
 * UpdateText is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextTranslator : MonoBehaviour {
    public string KEY;

    void OnEnable()
    {
        UpdateText();
    }

    public void UpdateText()
    {
        this.GetComponent<Text>().text = Language.Get(KEY);
    }
}
