// Stand-in for the Unity engine's UI, scene and event modules: see UnityEngine.cs.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
        /// <summary>
        /// Alpha starts at 0 here; Unity's Image starts white, alpha 1.
        /// </summary>
        public Color color;
    }

    public class Text : Component
    {
        public string text;
        public Color color;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static readonly Dictionary<int, Action> scenes = new(); // build index -> what builds that scene; the host registers it
        internal static int toLoad = -1;

        public static void LoadScene(int sceneBuildIndex) => toLoad = sceneBuildIndex;

        internal static void EndFrame()
        {
            if (toLoad < 0) return;
            GameObject.all.Clear();
            scenes[toLoad]();
            toLoad = -1;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class PointerEventData
    {
        public enum InputButton { Left, Right, Middle }

        public InputButton button;
    }
}
