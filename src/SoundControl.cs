using UnityEngine;

public enum E_SoundType
{
    LevelUp,
}

public static class SoundControl
{
    public static void PlaySound(E_SoundType _e_SoundType)
    {
        AudioSource.PlayClipAtPoint(Resources.Load<AudioClip>("Sound/" + _e_SoundType), Vector3.zero);
    }
}
