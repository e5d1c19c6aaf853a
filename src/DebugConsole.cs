/*
 * Shows a debug overlay of runtime figures and accepts typed commands, but only when
 * Game_Define.DEBUG_MODE is 1. Start caches the UI components from the ConsoleText slots into
 * static fields so the static routines can reach them. sys_loop_routine calls
 * Debug_console_routine on its 10 ms tick. That routine toggles the canvas on Home and, while the
 * console is shown, rebuilds each panel from resource_manager, scene_loader, Setting_Common and
 * BGM_manager, then checks for an entered command. Update only feeds the watchdog.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;


public class DebugConsole : MonoBehaviour
{

    /// <summary>
    /// Read once, when the static fields are initialized.
    /// </summary>
    private static int debug_mode = Game_Define.DEBUG_MODE;
    private static bool disp_console = false;
    public GameObject[] ConsoleText;
    public GameObject Consolebox;
    private static Text resource_info;
    private static Text scene_info;
    private static GameObject input_cons;

    private static Image panels;
    private static TMP_InputField inputField;
    private static Text command_info;
    private static Text setting_info;
    private static Text sound_info;

    private static Canvas Consolebox_canvas;

    // Start is called before the first frame update
    void Start()
    {
        disp_console = false;
        // The slot order is fixed: 0 resource, 1 scene, 2 command input, 3 panel image, 4 command
        // echo, 5 settings, 6 sound, and the scene must wire ConsoleText to match.
        resource_info = ConsoleText[0].GetComponent<Text>();
        scene_info = ConsoleText[1].GetComponent<Text>();
        input_cons = ConsoleText[2];
        inputField = ConsoleText[2].GetComponent<TMP_InputField>();
        panels = ConsoleText[3].GetComponent<Image>();
        command_info =  ConsoleText[4].GetComponent<Text>();
        setting_info = ConsoleText[5].GetComponent<Text>();
        Consolebox_canvas = Consolebox.GetComponent<Canvas>();
        sound_info = ConsoleText[6].GetComponent<Text>();



    }

    // Update is called once per frame
    void Update()
    {
        // Marks this component alive for resource_manager's watchdog, which clears the flag at
        // each 100 ms check.
        resource_manager.wd_debug_console = true;

    }

    public static void Debug_console_routine()
    {
        if(debug_mode == 1)
        {
            // Runs before the panels, so a Home press that hides the console also skips this
            // tick's refresh.
            Toggle_disp_mode();
            if(disp_console == true)
            {
                ShowDebugConsole_resource();
                ShowDebugConsole_scene();
                ShowDebugConsole_setting();
                ShowDebugConsole_sound();
                Get_Command_by_Input();
            }

        }
    }

    private static void ShowDebugConsole_resource()
    {

        // Byte counts are divided by 1000 with integer division, so 1,536,000 bytes shows as 1536.
        resource_info.text = "\n ~■resourceData~~~~~~~~~~~~~~~" +
        "\n Playing Time -  " + resource_manager.game_time.ToString() +
        "\n FPS -  " + resource_manager.fps.ToString() +
        "\n mono_heap_size(KB) -  " + (resource_manager.mono_heap_size / 1000).ToString() +
        "\n mono_user_size(KB) -  " + (resource_manager.mono_user_size / 1000).ToString() +
        "\n total_alloc_mem_size(KB) -  " + (resource_manager.total_alloc_mem_size / 1000).ToString() +
        "\n wd_status -  " + resource_manager.wd_status.ToString() +
        "\n version -  " + Game_Define.SOFT_VIRSION +
        "\n event -  " + Game_Common.Active_event_func +
        "\n ~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~";
    }


    private static void ShowDebugConsole_scene()
    {
        scene_info.text = "\n ~■scene_infoData~~~~~~~~~~~~~~~" +
        "\n active scene table -  " + scene_loader.active_scene_table_num.ToString();
        // Lists only the first 20 slots of active_scene, the same range that scene_loader resets
        // and fills.
        for(int ii = 0; ii < 20; ii++)
        {
            scene_info.text = scene_info.text +
            "\n scene" + ii.ToString() + " - " + scene_loader.active_scene[ii];
        }


        scene_info.text = scene_info.text +
        "\n ~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~";
    }

    private static void ShowDebugConsole_setting()
    {

        setting_info.text = "\n ~■Setting_infoData~~~~~~~~~~~~~~~" +
        "\n resolution -  " + Setting_Common.resolution.ToString() +
        "\n BGMvol -  " + Setting_Common.BGMvol.ToString() +
        "\n SEvol -  " + Setting_Common.SEvol.ToString() +
        "\n ~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~";

    }

    private static void ShowDebugConsole_sound()
    {

        sound_info.text = "\n ~■Sound_infoData~~~~~~~~~~~~~~~" +
        "\n BGM -  " + BGM_manager.now_play_bgmNo.ToString() + "  " + BGM_manager.playing_bgm.ToString() +
        "\n SE -  " + 0.ToString() +
        "\n ~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~";

    }
    private static void Get_Command_by_Input()
    {

        if (Input.GetKeyDown(KeyCode.Return) && disp_console == true)
        {
            string cmdText = inputField.text;
            // Splits at the first space, so "scene_read_tbl 1" gives command "scene_read_tbl" and
            // value 1. Input with no space gives -1, input starting with a space gives 0, and both
            // are ignored.
            int placeOfsapce = cmdText.IndexOf(" ");
            int ArrayLength = cmdText.Length;
            if(placeOfsapce > 0 && ArrayLength > 0)
            {
                string DbgComand = cmdText.Substring(0, placeOfsapce);
                // A part after the first space that is not a whole number is ignored too.
                int DbgCmdValue;
                if(int.TryParse(cmdText.Substring(placeOfsapce + 1, (ArrayLength - (placeOfsapce + 1))), out DbgCmdValue))
                {
                    exec_command(DbgComand, DbgCmdValue);
                    // The echo happens only after the value parsed, whether or not exec_command
                    // recognised the command.
                    command_info.text = "command_type " + DbgComand + " enter_value " + DbgCmdValue.ToString();
                }
            }

        }

    }

    private static void Toggle_disp_mode()
    {

        // Each Home press flips the canvas and disp_console together, so they stay in step.
        if (Input.GetKeyDown(KeyCode.Home))
        {
            if(disp_console == false)
            {
                Consolebox_canvas.enabled = true;
                disp_console = true;
            }
            else
            {
                Consolebox_canvas.enabled = false;
                disp_console = false;
            }

        }

    }

    private static void exec_command(string command, int cvalue)
    {
        // Only one command exists; scene_loader itself ignores table numbers at or past its table
        // count.
        if(command == "scene_read_tbl") scene_loader.active_scene_table(cvalue);

        else Debug.Log("無効なデバッグコマンド");
    }
}
