// The start: it does Unity's part for this game and no more. It lays out the objects of each scene
// that the game loads, runs the frames, and turns typed lines into a player's mouse, keys and
// clicks. Clips and the video are blank placeholders.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;
using Object = UnityEngine.Object;

/// <summary>
/// Builds each scene's objects by code and drives the Player frame loop from typed lines: one
/// command, then one frame.
/// </summary>
public static class Host
{
    /// <summary>
    /// At 1/60 s a frame, wait 0.5 runs 30 frames.
    /// </summary>
    public const float FrameSeconds = 1f / 60;

    public static void Main()
    {
        Console.WriteLine("commands: wait S | mouse down | mouse up | key NAME | type TEXT | button METHOD | set OBJECT VALUE | show");
        Start();
        Run(Console.In);
    }

    /// <summary>
    /// Registers the scenes, opens the window at the player's default size and loads the first
    /// scene, which the first frame applies.
    /// </summary>
    public static void Start()
    {
        // Each action runs only when ApplyPending applies a load of its name, with
        // SceneManager.loading set, so every object made inside records that scene and is removed
        // when that scene unloads.
        SceneManager.Register("intro", () =>
        {
            VideoPlayer videoPlayer = new GameObject("videoPlayer").AddComponent<VideoPlayer>();
            // VideoPlayer.Advance adds each frame's seconds and, at this 2.0 s length, rewinds,
            // stops unless looping and raises loopPointReached, about 120 frames in.
            videoPlayer.clip = new VideoClip("intro", 2.0);
            intro_video intro = new GameObject("intro_video").AddComponent<intro_video>();
            // The field is non-public, so reflection sets it; the scene action runs in
            // ApplyPending, before that frame's Start calls, so intro_video already holds the
            // player when its Start runs.
            typeof(intro_video).GetField("videoPlayer", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(intro, videoPlayer);
        });
        SceneManager.Register("sys_main", () =>
        {
            new GameObject("sys_loop_routine").AddComponent<sys_loop_routine>();
            new GameObject("scene_loader").AddComponent<scene_loader>();
            GameObject bgm = With<AudioSource>("BGM_manager");
            bgm.AddComponent<BGM_manager>().BGM = new[] { new AudioClip("title_bgm") };
            GameObject se = With<AudioSource>("SE_manager");
            se.AddComponent<SE_manager>().SE = new[] { new AudioClip("se_point"), new AudioClip("se_select") };
            HiddenCanvas("load_screen").AddComponent<load_screen>();
            setting_menu settings = new GameObject("setting_menu").AddComponent<setting_menu>();
            settings.GameObject = new[] { With<TMP_Dropdown>("res"), HiddenCanvas("setting_screen") };
            settings.Setting_BGM_Vol = With<Slider>("Setting_BGM_Vol");
            settings.Setting_SE_Vol = With<Slider>("Setting_SE_Vol");
        });
        SceneManager.Register("Debug_console", () =>
        {
            DebugConsole console = new GameObject("DebugConsole").AddComponent<DebugConsole>();
            console.ConsoleText = new[]
            {
                With<Text>("resource_info"), With<Text>("scene_info"), With<TMP_InputField>("inputField"), With<Image>("panels"),
                With<Text>("command_info"), With<Text>("setting_info"), With<Text>("sound_info"),
            };
            console.Consolebox = HiddenCanvas("Consolebox");
        });
        SceneManager.Register("intro_menu", () =>
        {
            intro_menu menu = new GameObject("intro_menu").AddComponent<intro_menu>();
            menu.GameObject = new[] { With<Text>("virsionText") };
            menu.fade_in_box = With<Image>("fade_in_box");
            // While inactive, the fade box is hidden from GameObject.Find and FindObjectsOfType
            // until SetActive(true); show still lists it, marked inactive.
            menu.fade_in_box.SetActive(false);
        });
        // LoadScene must pass this exact name, Japanese characters included; for an unregistered
        // name it only logs an error.
        SceneManager.Register("scene002(ニューゲーム01)", () =>
        {
            new GameObject("scene_master_002").AddComponent<scene_master_002>().hopper = With<SpriteRenderer>("hopper");
            Dialig_manager dialog = new GameObject("Dialig_manager").AddComponent<Dialig_manager>();
            dialog.Dialog = With<Text>("Dialog");
            dialog.DialogArrow = With<Image>("DialogArrow");
            dialog.DialogArrow.AddComponent<Blink>();
        });
        Screen.SetResolution(1024, 768, false);
        // LoadScene only queues, so scene objects first exist in the frame after the first typed
        // command; a leading show prints just the window line.
        SceneManager.LoadScene("intro");
    }

    /// <summary>
    /// Reads typed lines, each followed by one frame, until the input ends or the game quits.
    /// </summary>
    public static void Run(TextReader input)
    {
        string line;
        // Ends at end of input, or once Application.Quit has set the flag that Player.running
        // reads.
        while (Player.running && (line = input.ReadLine()) != null)
        {
            try
            {
                Command(line.Trim());
            }
            catch (TargetInvocationException e)
            {
                // Errors inside a method that button invoked arrive wrapped, so the inner
                // exception is logged as the frame loop would log it.
                Debug.LogException(e.InnerException);
            }
            catch (Exception e)
            {
                Console.WriteLine("cannot do \"" + line + "\": " + e.Message);
            }
            // So wait 1 advances 61 frames in all, and a key press or mouse change reaches this
            // frame's Update.
            if (Player.running) Player.Frame(FrameSeconds);
        }
        if (!Player.running) Console.WriteLine("(the game has quit)");
    }

    private static void Command(string line)
    {
        // Split at the first space: set Setting_BGM_Vol 0.5 gives verb set and argument
        // Setting_BGM_Vol 0.5, while show gives an empty argument.
        int space = line.IndexOf(' ');
        string verb = space < 0 ? line : line.Substring(0, space);
        string argument = space < 0 ? "" : line.Substring(space + 1);
        switch (verb)
        {
            case "wait":
                // Rounded to whole frames: 2.9 / (1/60) = 174, 0.1 gives 6, a negative value none;
                // the invariant culture keeps the dot as decimal mark on any system.
                int frames = (int)Math.Round(float.Parse(argument, CultureInfo.InvariantCulture) / FrameSeconds);
                for (int i = 0; i < frames && Player.running; i++) Player.Frame(FrameSeconds);
                break;
            case "mouse":
                // Any argument other than down releases the left button; the state holds until the
                // next mouse command.
                Input.SetMouseButton(argument == "down");
                break;
            case "key":
                // Only Return and Home parse, case-sensitively; the key stays down until the end
                // of the following frame, so GetKeyDown is true in that one frame.
                Input.PressKey(Enum.Parse<KeyCode>(argument));
                break;
            case "type":
                // The first input field on an active object, in creation order, gets the text.
                TMP_InputField field = Object.FindObjectsOfType<TMP_InputField>().FirstOrDefault() ?? throw new ArgumentException("no input field is loaded");
                field.text = argument;
                break;
            case "button":
                Click(argument);
                break;
            case "set":
                int last = argument.LastIndexOf(' ');
                // Splitting at the last space allows spaces in object names; an argument without a
                // space makes Substring throw, which Run prints.
                GameObject target = GameObject.Find(argument.Substring(0, last)) ?? throw new ArgumentException("no object " + argument.Substring(0, last));
                string value = argument.Substring(last + 1);
                // Objects without a Slider are taken as dropdowns; one with neither component
                // makes this throw, reported by Run.
                if (target.GetComponent<Slider>() is Slider slider) slider.value = float.Parse(value, CultureInfo.InvariantCulture);
                else target.GetComponent<TMP_Dropdown>().value = int.Parse(value, CultureInfo.InvariantCulture);
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    /// <summary>
    /// Calls what a UI control's event calls: the public method of that name on the loaded
    /// behaviour that has it.
    /// </summary>
    private static void Click(string methodName)
    {
        foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
        {
            // DeclaredOnly matches only public methods the script type itself declares, never
            // inherited ones such as StartCoroutine.
            MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
            // Inactive objects are already excluded; of the enabled rest, only the first match in
            // creation order is called, with no arguments.
            if (method == null || !behaviour.enabled) continue;
            method.Invoke(behaviour, null);
            return;
        }
        Console.WriteLine("no loaded behaviour has " + methodName);
    }

    /// <summary>
    /// The window size, then each object of the loaded scenes with what a player sees or hears of it.
    /// </summary>
    private static void Show()
    {
        Console.WriteLine("window " + Screen.width + "x" + Screen.height);
        // Passing true includes inactive objects, which are marked inactive after their name.
        foreach (GameObject gameObject in Object.FindObjectsOfType<GameObject>(true))
        {
            List<string> parts = new List<string>();
            if (!gameObject.activeSelf) parts.Add("inactive");
            foreach (Component component in gameObject.GetComponents<Component>())
            {
                // Unlisted components, such as the game's own scripts, give null and are dropped;
                // escaped newlines keep each object on one output line.
                parts.Add(component switch
                {
                    Text text => "text \"" + text.text.Replace("\n", "\\n") + "\"",
                    Image image => "image " + Describe(image.color),
                    Canvas canvas => canvas.enabled ? "canvas on" : "canvas off",
                    SpriteRenderer sprite => (sprite.enabled ? "sprite on " : "sprite off ") + Describe(sprite.color),
                    AudioSource audio => "audio " + (audio.clip ? audio.clip.name : "none") + (audio.isPlaying ? " playing" : " stopped") + " volume " + audio.volume,
                    Slider slider => "slider " + slider.value,
                    TMP_Dropdown dropdown => "dropdown " + dropdown.value,
                    TMP_InputField field => "input \"" + field.text + "\"",
                    VideoPlayer video => "video " + video.clip.name + (video.isPlaying ? " playing " : " stopped ") + video.time.ToString("0.00") + " s",
                    _ => null,
                });
            }
            Console.WriteLine(string.Join(", ", parts.Where(p => p != null).Prepend("  " + gameObject.name)));
        }
    }

    /// <summary>
    /// White prints as rgba(1.00, 1.00, 1.00, 1.00).
    /// </summary>
    private static string Describe(Color c) => string.Format(CultureInfo.InvariantCulture, "rgba({0:0.00}, {1:0.00}, {2:0.00}, {3:0.00})", c.r, c.g, c.b, c.a);

    /// <summary>
    /// The object joins Player.objects with SceneManager.loading as its scene, so this belongs
    /// inside a scene action.
    /// </summary>
    private static GameObject With<T>(string name) where T : Component, new()
    {
        GameObject gameObject = new GameObject(name);
        gameObject.AddComponent<T>();
        return gameObject;
    }

    /// <summary>
    /// The object stays active, so Find and set still reach it; show prints canvas off.
    /// </summary>
    private static GameObject HiddenCanvas(string name)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.AddComponent<Canvas>().enabled = false;
        return gameObject;
    }
}
