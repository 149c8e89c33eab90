// Stand-in for Unity's UI components (not the engine itself): text, images and buttons whose
// clicks the host invokes.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
    }

    public class Button : Component
    {
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();

            public void AddListener(Action call) => listeners.Add(call);

            public void RemoveAllListeners() => listeners.Clear();

            public void Invoke()
            {
                foreach (var call in listeners.ToArray()) call();
            }
        }
    }
}
