// A plain stand-in for Unity, written from the calls in src/: Unity is a whole engine that no
// registry serves, so this only lets the game's own scripts run. Here: the frame loop that Unity's
// player runs, its clock, input, quitting and scene loading. The host drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

namespace UnityEngine
{
    /// <summary>
    /// The frame loop. Each frame applies the pending scene loads, advances the clock, calls Start
    /// on behaviours not yet started, then Update on each, then steps the coroutines and videos.
    /// </summary>
    public static class Player
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static bool running => !Application.quitting;

        public static void Frame(float seconds)
        {
            SceneManager.ApplyPending();
            Time.deltaTime = seconds;
            Time.elapsed += seconds;
            List<MonoBehaviour> behaviours = Object.FindObjectsOfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                if (Live(behaviour))
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (Live(behaviour) && behaviour.started) Call(behaviour, "Update");
            }
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (!coroutine.owner || Time.elapsed >= coroutine.resumeAt && !coroutine.Step()) coroutines.Remove(coroutine);
            }
            foreach (VideoPlayer video in Object.FindObjectsOfType<VideoPlayer>())
            {
                if (video.enabled) Catch(() => video.Advance(seconds));
            }
            Input.EndFrame();
        }

        /// <summary>
        /// Starts the game afresh: no objects, scenes, coroutines, input or time, and not quitting.
        /// Registered scenes stay.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject gameObject in objects) gameObject.removed = true;
            objects.Clear();
            coroutines.Clear();
            SceneManager.pending.Clear();
            Input.EndFrame();
            Input.SetMouseButton(false);
            Time.elapsed = 0;
            Time.deltaTime = 0;
            Application.quitting = false;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
            if (coroutine.Step()) coroutines.Add(coroutine);
        }

        private static bool Live(MonoBehaviour behaviour) => behaviour && behaviour.enabled && behaviour.gameObject.activeSelf;

        private static void Call(MonoBehaviour behaviour, string methodName)
        {
            MethodInfo method = behaviour.GetType().GetMethod(methodName, AnyInstance, Type.EmptyTypes);
            if (method != null) Catch(() => method.Invoke(behaviour, null));
        }

        /// <summary>
        /// As in Unity, an exception is logged and the frame goes on.
        /// </summary>
        private static bool Catch(Action action)
        {
            try
            {
                action();
                return true;
            }
            catch (Exception e)
            {
                Debug.LogException(e is TargetInvocationException ? e.InnerException : e);
                return false;
            }
        }

        private sealed class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public double resumeAt;

            /// <summary>
            /// Runs to the next yield; false once the routine has ended or thrown.
            /// </summary>
            public bool Step()
            {
                bool more = false;
                if (!Catch(() => more = routine.MoveNext()) || !more) return false;
                resumeAt = routine.Current is WaitForSeconds wait ? Time.elapsed + wait.seconds : 0;
                return true;
            }
        }
    }

    public static class Time
    {
        internal static double elapsed;
        private static readonly DateTime startup = Process.GetCurrentProcess().StartTime;

        public static float time => (float)elapsed;
        public static float deltaTime { get; internal set; }
        public static float realtimeSinceStartup => (float)(DateTime.Now - startup).TotalSeconds;
    }

    public enum KeyCode
    {
        Return,
        Home,
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        private static bool leftButton;

        /// <summary>
        /// True only in the frame after the host pressed the key.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

        public static bool GetMouseButton(int button) => button == 0 && leftButton;

        public static void PressKey(KeyCode key) => keysDown.Add(key);

        public static void SetMouseButton(bool held) => leftButton = held;

        internal static void EndFrame() => keysDown.Clear();
    }

    public static class Application
    {
        internal static bool quitting;

        /// <summary>
        /// The user's own folder for the game's files, made when first asked for.
        /// </summary>
        public static string persistentDataPath => Directory.CreateDirectory(
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Game")).FullName;

        public static void Quit() => quitting = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive,
    }

    /// <summary>
    /// Scenes are not written: the host registers, for each scene name, the code that makes its
    /// objects. Loads and unloads take effect at the start of the next frame, in the order asked.
    /// </summary>
    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<(string name, bool load, LoadSceneMode mode)> pending = new List<(string, bool, LoadSceneMode)>();
        internal static string loading;

        public static void Register(string sceneName, Action makeObjects) => scenes[sceneName] = makeObjects;

        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (scenes.ContainsKey(sceneName)) pending.Add((sceneName, true, mode));
            else Debug.Log("Error: Scene '" + sceneName + "' couldn't be loaded because it has not been registered.");
        }

        public static void UnloadSceneAsync(string sceneName) => pending.Add((sceneName, false, LoadSceneMode.Additive));

        internal static void ApplyPending()
        {
            List<(string name, bool load, LoadSceneMode mode)> requests = pending.ToList();
            pending.Clear();
            foreach ((string name, bool load, LoadSceneMode mode) in requests)
            {
                foreach (GameObject gameObject in Player.objects)
                {
                    if (load ? mode == LoadSceneMode.Single : gameObject.scene == name) gameObject.removed = true;
                }
                Player.objects.RemoveAll(g => g.removed);
                if (!load) continue;
                loading = name;
                scenes[name]();
                loading = null;
            }
        }
    }
}
