// Stand-in for the Unity engine (Unity can't run here): UI texts and buttons, and scene loading.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<System.Action> listeners = new List<System.Action>();

            public void AddListener(System.Action call) => listeners.Add(call);
            public void Invoke() => listeners.ForEach(call => call());
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Replaces every object with those that the named scene's builder makes.
        public static void LoadScene(string sceneName)
        {
            Engine.Clear();
            Engine.sceneName = sceneName;
            Engine.scenes[sceneName]();
        }
    }
}
