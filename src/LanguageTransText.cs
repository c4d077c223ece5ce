/*
 * Shows one of two stored strings in a UI Text according to the current language, and re-applies
 * it whenever the language-change event fires.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageTransText
{
    Text transText;
    string text_k;
    string text_e;

    public LanguageTransText(Text _transText, string _text_k, string _text_e)
    {
        LanguageContainer.languageChangeEvent += TranslateText;

        transText = _transText;
        text_k = _text_k;
        text_e = _text_e;

        // Applies the current language right away.
        TranslateText(LanguageContainer.NowLanguage);
    }


    public void TranslateText(E_Language _e_Language)
    {
        // Skips the update once the Text is gone.
        if (transText == null)
        {
            return;
        }
        // Other languages leave the text unchanged.
        switch (_e_Language)
        {
            case E_Language.Korea:
                transText.text = text_k;
                break;
            case E_Language.English:
                transText.text = text_e;
                break;
        }
    }
    ~LanguageTransText()
    {
        LanguageContainer.languageChangeEvent -= TranslateText;
    }

}
