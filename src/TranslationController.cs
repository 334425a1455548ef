/*
 * Applies a language to every active Text that has a TextTranslator. On enable it switches to EN
 * and then to the language saved under LanguageText, and TranslationClick saves and applies a new
 * choice. The sound-language number is only stored.
 */
using UnityEngine;
using UnityEngine.UI;

public class TranslationController : MonoBehaviour
{
    public Sprite[] CountryImage;
    public Font[] Fonts;
    public Text[] Texts;



    void OnEnable()
    {
        ChangeLanguageTo("EN");
        ResetLanguages();
    }

    void Start()
    {

    }

    void ChangeLanguageTo(string newLanguage)
    {
        Language.SwitchLanguage(newLanguage);

        // FindObjectsOfType returns only active objects, so inactive texts update through their
        // own TextTranslator.OnEnable.
        Text[] data = FindObjectsOfType<Text>();
        for (int i = 0; i < data.Length; i++)
        {
            if (data[i].gameObject.GetComponent<TextTranslator>() != null)
            {
                data[i].gameObject.GetComponent<TextTranslator>().UpdateText();
            }

        }
    }

    public void TranslationClick(string lan)
    {
        PlayerPrefs.SetString("LanguageText", lan);
        ChangeLanguageTo(lan);

    }

    public void TranslationSound(int Num)
    {

        PlayerPrefs.SetInt("LanguageSound", Num);

    }



    void PlayNationalSounds()
    {

        
        
    }

    void ResetLanguages()
    {
     

        int CurrentSound = PlayerPrefs.GetInt("LanguageSound");
        string CurrentLanguage = PlayerPrefs.GetString("LanguageText");


        ChangeLanguageTo(CurrentLanguage);
    }




}
