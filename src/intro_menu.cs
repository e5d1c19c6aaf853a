/*
 * Runs the title menu. Start shows the version, hides the fade cover and requests BGM 0. New Game
 * and Exit each play SE 1 and show the fade cover; after 3 seconds in a coroutine they load scene
 * table 1 or quit. The settings button toggles the settings menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class intro_menu : MonoBehaviour
{
    public GameObject[] GameObject;

    public GameObject fade_in_box;

    private Text virsionText; 

    private bool button_is_selected = false;

    // Start is called before the first frame update
    void Start()
    {
        virsionText = GameObject[0].GetComponent<Text>();
        fade_in_box.SetActive(false);
        virsionText.text = "version：" + Game_Define.SOFT_VIRSION ;
        button_is_selected = false;

        BGM_manager.Play_BGM(0);


    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Onpoint_button()
    {
        SE_manager.Play_SE(0);
    }



    public void Onclick_NewGame()
    {

        // Set false only in Start, so once New Game or Exit starts, every later click on either is
        // ignored for this menu instance.
        if(button_is_selected == true)
        {
            return;
        }
        button_is_selected = true;
        SE_manager.Play_SE(1);
        fade_in_box.SetActive(true);
        // The coroutine is started by method name, so renaming wait_Time_sec without updating this
        // string is not caught by the compiler.
        StartCoroutine("wait_Time_sec", 3f);
        
    }

    IEnumerator wait_Time_sec(float sec) 
    {
        yield return new WaitForSeconds(sec);
		scene_loader.active_scene_table(1);
    }


    public void Onclick_setting()
    {
        setting_menu.Toggle_setting_menu();
    }


    public void Onclick_Exit()
    {
        if(button_is_selected == true)
        {
            return;
        }

        button_is_selected = true;
        SE_manager.Play_SE(1);
        fade_in_box.SetActive(true);
        StartCoroutine("wait_Time_sec_exit", 3f);
        
    }


    IEnumerator wait_Time_sec_exit(float sec) 
    {
        yield return new WaitForSeconds(sec);
        Application.Quit();
    }
}
