/*
 * Loads scenes in groups called tables and records them. active_scene_table unloads each scene of
 * the current table, loads each scene of the requested one additively and lists up to 20 names in
 * active_scene for the debug console. It then stores the new table number. pwon_init must run
 * first so the number is -1, meaning none loaded, and nothing is unloaded on the first call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class scene_loader : MonoBehaviour
{
    public static string[] active_scene = new string[50];
    public static int active_scene_table_num;


    private static Scene_table[] Scene_table_000 =
    {
        new Scene_table {No = 0,          SceneName = "intro_menu"},
    };

    private static Scene_table[] Scene_table_001 = // in_game
    {
        new Scene_table {No = 0,          SceneName = "scene002(ニューゲーム01)"},

    };

	private static Scene_table[][] Scene_table_Master =
	{
        Scene_table_000, Scene_table_001
	};

	/// <summary>
	/// Follows the tables because static initializers run in text order.
	/// </summary>
	public static int Scene_table_Master_Num = Scene_table_Master.Length;


    // Update is called once per frame
    void Update()
    {
        resource_manager.wd_scene_loader = true;
    }

    public static void pwon_init()
    {
        for (int i=0; i < 20; i++)
        {
            active_scene[i] = "NOP";
        }
        active_scene_table_num = -1;
    }

    public static void active_main_sys()
    {
        // The single-mode load replaces every open scene, and then the console scene is added
        // beside it.
        SceneManager.LoadScene("sys_main");
        SceneManager.LoadScene("Debug_console", LoadSceneMode.Additive);
    }

    public static void active_scene_table(int TableNum)
    {
        // Table numbers at or past the count are ignored; for example, 2 is ignored with two
        // tables.
        if(TableNum >= Scene_table_Master_Num) return;
        load_screen.loadscreen_on();
        string SceneName;
        for (int i=0; i < 20; i++)
        {
            active_scene[i] = "NOP";
        }

        if(active_scene_table_num > -1)
        {
            for (int ii=0; ii < Scene_table_Master[active_scene_table_num].Length; ii++)
            {
                SceneName = Scene_table_Master[active_scene_table_num][ii].SceneName;
                SceneManager.UnloadSceneAsync(SceneName);
                Debug.Log(SceneName + " シーンアンロード完了");
            }
        }
        for (int iii=0; iii < Scene_table_Master[TableNum].Length; iii++)
        {
            SceneName = Scene_table_Master[TableNum][iii].SceneName;
            // Additive loads finish in a later frame, so the scene's objects do not exist yet when
            // this returns.
            SceneManager.LoadScene(SceneName, LoadSceneMode.Additive);
            Debug.Log(SceneName + " シーンロード完了");
            if(iii < 20)
            {
                active_scene[iii] = SceneName;
            }
        }



        load_screen.loadscreen_off();
        active_scene_table_num = TableNum;
    }


}
