using UnityEngine;

/// <summary>
/// Start-up setup; called from intro_video as well as from this component's Start.
/// </summary>
public class sys_powerup : MonoBehaviour
{
     // Start is called before the first frame update
    void Start()
    {
        sys_powerup_init();

    }



    public static void sys_powerup_init()
    {
        Debug.Log("ゲーム起動開始");

        // Settings load before scenes are set up.
        setting_menu.read_setting();
        scene_loader.pwon_init();

        Debug.Log("ゲーム起動完了");
    }


}
