// Stand-in for QFramework's audio and resource kits and its extensions (not the toolkit itself).
// The speaker is a device, so a played clip is logged by name.
using System;
using UnityEngine;

namespace QFramework
{
    public static class AudioKit
    {
        public static void PlaySound(string name, bool loop, Action<bool> callBack, int customEventId) =>
            Debug.Log("sound " + name.Substring(name.LastIndexOf('/') + 1));

        public static void PlayMusic(string name) => Debug.Log("music " + name.Substring(name.LastIndexOf('/') + 1));
    }

    public static class ResMgr
    {
        /// <summary>Resources are read from disk as they are asked for: nothing to set up.</summary>
        public static void Init()
        {
        }
    }

    public static class UnityExtensions
    {
        public static GameObject Show(this GameObject gameObject)
        {
            gameObject.SetActive(true);
            return gameObject;
        }

        public static RectTransform SetSizeHeight(this RectTransform rectTransform, float height)
        {
            rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x, height);
            return rectTransform;
        }
    }
}
