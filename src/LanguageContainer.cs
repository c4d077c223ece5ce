using UnityEngine;

public enum E_Language
{
    Korea,
    English,
}

//현재 언어 (저장), 바뀌면 languageChangeEvent
public static class LanguageContainer
{
    public static event System.Action<E_Language> languageChangeEvent;

    public static E_Language NowLanguage
    {
        get { return (E_Language)PlayerPrefs.GetInt("Language", (int)E_Language.Korea); }
    }

    public static bool IsNowKorea()
    {
        return NowLanguage == E_Language.Korea;
    }

    public static void ChangeLanguage(E_Language _e_Language)
    {
        PlayerPrefs.SetInt("Language", (int)_e_Language);
        PlayerPrefs.Save();
        if (languageChangeEvent != null)
            languageChangeEvent(_e_Language);
    }
}
