// Stand-in for the Unity engine, not Unity's code: the host's part. It keeps the scene list by build
// index (a scene is a method that creates its objects), loads scenes at the end of a frame and steps
// frames of a fixed length, calling the scripts' Awake, Start and Update in Unity's order. Objects made
// while no scene is being built are assets: they belong to no scene and never run.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        public static readonly List<Action> Scenes = new List<Action>();
        public static bool Quitting;
        internal static int activeScene = -1, pendingScene = -1;
        static bool building;
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>(), started = new HashSet<MonoBehaviour>();

        /// <summary>The open scene's objects, parents before their children.</summary>
        public static IEnumerable<GameObject> Objects { get { return objects.Where(o => !o.destroyed); } }

        internal static void Created(GameObject gameObject)
        {
            if (building)
                objects.Add(gameObject);
        }

        // An instantiated copy joins the open scene, and its scripts wake at once.
        internal static void Add(GameObject copy)
        {
            var list = new List<GameObject>();
            Enlist(copy, list);
            objects.AddRange(list);
            Wake(list);
        }

        static void Enlist(GameObject gameObject, List<GameObject> list)
        {
            list.Add(gameObject);
            foreach (Transform child in gameObject.transform)
                Enlist(child.gameObject, list);
        }

        static List<MonoBehaviour> Scripts(List<GameObject> list)
        {
            return list.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        static void Wake(List<GameObject> list)
        {
            foreach (var script in Scripts(list))
                if (script.gameObject.activeInHierarchy && awoken.Add(script))
                    Call(script, "Awake");
        }

        // Awake for scripts whose objects are active, then Start for those not started yet.
        static void Begin()
        {
            Wake(objects);
            foreach (var script in Scripts(objects))
                if (script.gameObject.activeInHierarchy && script.enabled && started.Add(script))
                    Call(script, "Start");
        }

        // Like Unity, an exception in a script is printed and the frame goes on.
        static void Call(MonoBehaviour script, string method)
        {
            MethodInfo info = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                if (info != null)
                    info.Invoke(script, null);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }

        /// <summary>One frame: Start where due, Update, then the scene that LoadScene asked for.</summary>
        public static void Frame()
        {
            Begin();
            foreach (var script in Scripts(objects))
                if (script.gameObject.activeInHierarchy && script.enabled && started.Contains(script))
                    Call(script, "Update");
            Time.time += Time.deltaTime;
            objects.RemoveAll(o => o.destroyed);
            while (pendingScene >= 0)
                Load();
        }

        static void Load()
        {
            foreach (var gameObject in objects)
                gameObject.destroyed = true;
            objects.Clear();
            awoken.Clear();
            started.Clear();
            activeScene = pendingScene;
            pendingScene = -1;
            building = true;
            Scenes[activeScene]();
            building = false;
            Begin();
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--)
                Frame();
        }

        /// <summary>
        /// Taps the first active button of that name and runs a frame; a hidden or locked button, or an
        /// unknown name, changes nothing and is said in the returned line.
        /// </summary>
        public static string Press(string name)
        {
            var named = Objects.Where(o => o.name == name && o.GetComponent<Button>()).ToList();
            GameObject shown = named.FirstOrDefault(o => o.activeInHierarchy);
            if (shown == null)
                return named.Count == 0 ? "There is no button " + name : name + " is hidden";
            var button = shown.GetComponent<Button>();
            if (!button.interactable)
                return name + " is locked";
            button.onClick.Invoke();
            Frame();
            return null;
        }

        /// <summary>One touch that begins at from and ends at to, over two frames.</summary>
        public static void Swipe(Vector2 from, Vector2 to)
        {
            Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = from } };
            Frame();
            Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = to } };
            Frame();
            Input.touches = new Touch[0];
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        /// <summary>The scene is built at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) { Host.pendingScene = sceneBuildIndex; }

        public static Scene GetActiveScene() { return new Scene { buildIndex = Host.activeScene }; }
    }
}
