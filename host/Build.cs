// Helpers the scene builders use to make objects the way the editor's scenes and prefabs hold
// them: named objects with their components, UI elements with a RectTransform, and the
// inspector's event wiring.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace HeroStrikeHost
{
    static class Build
    {
        /// A world object with the given components.
        public static GameObject Go(string name, Transform parent, params Type[] components)
        {
            var go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent, false);
            foreach (var t in components) go.AddComponent(t);
            return go;
        }

        /// A UI element (RectTransform) with the given components.
        public static GameObject Ui(string name, Transform parent, params Type[] components)
        {
            var go = new GameObject(name, typeof(RectTransform));
            if (parent != null) go.transform.SetParent(parent, false);
            foreach (var t in components) go.AddComponent(t);
            return go;
        }

        public static Text Text(string name, Transform parent, string text, params Type[] components)
        {
            var t = Ui(name, parent, components).AddComponent<Text>();
            t.text = text;
            return t;
        }

        public static Image Image(string name, Transform parent, params Type[] components)
        {
            var image = Ui(name, parent, components).AddComponent<Image>();
            image.sprite = Sprite(name);
            return image;
        }

        public static Button Button(string name, Transform parent, params Type[] components)
        {
            var go = Ui(name, parent, components);
            go.AddComponent<Image>().sprite = Sprite(name);
            return go.AddComponent<Button>();
        }

        /// A button whose click the inspector wired to target's method.
        public static Button Button(string name, Transform parent, Object target, string method, params Type[] components)
        {
            var button = Button(name, parent, components);
            button.onClick.AddPersistentListener(target, method);
            return button;
        }

        public static Sprite Sprite(string name) { return Resources.Load<Sprite>("Sprites/" + name); }

        public static AudioClip Clip(string name) { return Resources.Load<AudioClip>("Sounds/" + name); }

        public static GameObject Inactive(GameObject go) { go.SetActive(false); return go; }

        public static T Prefab<T>(Func<T> build) { return EngineHost.BuildAsset(build); }

        /// A placeholder animation clip whose events call the named methods at their times.
        public static AnimationClip AnimClip(string name, float length, params (float time, string function)[] events)
        {
            var clip = new AnimationClip { name = name, length = length };
            foreach (var e in events) clip.AddEvent(new AnimationEvent { time = e.time, functionName = e.function });
            return clip;
        }

        public static RuntimeAnimatorController Controller(string name, params AnimationClip[] clips)
        {
            return new RuntimeAnimatorController { name = name, animationClips = clips };
        }

        public static void Wire(UnityEventBase evt, Object target, string method, object argument = null)
        {
            evt.AddPersistentListener(target, method, argument);
        }
    }
}
