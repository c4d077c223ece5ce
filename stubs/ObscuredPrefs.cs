// Stand-in for the anti-cheat kit's ObscuredPrefs: stores plainly through PlayerPrefs.
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public static class ObscuredPrefs
    {
        public static int GetInt(string _key, int _defaultValue = 0) => PlayerPrefs.GetInt(_key, _defaultValue);
        public static void SetInt(string _key, int _value) => PlayerPrefs.SetInt(_key, _value);
        public static void Save() => PlayerPrefs.Save();
    }
}
