using UnityEngine;
using QFramework;


public static class AudioController
{

    public static void PlaySound(string sound)
    {
        // Names are relative to the Audio folder under resources; plays once, not looped.
        AudioKit.PlaySound("resources://Audio/" + sound, false, null, -1);
    }

    public static void PlayBgMusic(string sound)
    {
        AudioKit.PlayMusic("resources://Audio/" + sound);
    }
}
