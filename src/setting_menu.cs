/*
 * Links the settings screen to the static Setting_Common values and stores them in a JSON file
 * under persistentDataPath. Start loads the stored values into the resolution dropdown and the
 * volume sliders and applies the resolution. Update then copies the slider values back every
 * frame. Onset_res applies a new dropdown choice. Onclick_exit saves the file and hides the
 * canvas. read_setting creates the file from the current values if it is missing, then loads it
 * and applies the resolution. The static canvas and dropdown are only assigned in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.IO;

public class setting_menu : MonoBehaviour
{
    
    /// <summary>
    /// Slot 0 must carry a TMP_Dropdown and slot 1 a Canvas, because Start looks up those
    /// components by index.
    /// </summary>
    public GameObject[] GameObject;

    public static Canvas setting_screen;
    public static TMP_Dropdown res;

    public GameObject Setting_BGM_Vol, Setting_SE_Vol;

    /// <summary>
    /// Joined to Application.persistentDataPath to build the static full path used by both the save
    /// and the load methods.
    /// </summary>
    private static string fileName = "Setting.json";
    //保存に使うフルパス
    private static string filepath = Application.persistentDataPath + "/" + fileName;


    [System.Serializable]
    class Setting_Common_save
    {
        //解像度
        public int reresolution;
        /// <summary>
        /// These are only starting values, because write_setting overwrites both before
        /// serializing.
        /// </summary>
        public float BGMvol = 1.0f;
        public float SEvol = 1.0f;
    }
    //-----------------------//
    
    //オブジェクト設定
       void Start()
    {
        res = GameObject[0].GetComponent<TMP_Dropdown>();
        setting_screen = GameObject[1].GetComponent<Canvas>(); 

        // The dropdown index is also the resolution code that resolution_set expects.
        res.value = Setting_Common.resolution;
        resolution_set(Setting_Common.resolution);


        Setting_BGM_Vol.GetComponent<Slider>().value = Setting_Common.BGMvol;
        Setting_SE_Vol.GetComponent<Slider>().value = Setting_Common.SEvol;



    }

    private void Update()
    {
        // Copying the slider values every frame keeps Setting_Common current, so any later
        // write_setting saves what the sliders show.
        Setting_Common.BGMvol = Setting_BGM_Vol.GetComponent<Slider>().value;
        Setting_Common.SEvol = Setting_SE_Vol.GetComponent<Slider>().value;

    }
    
    public void Onclick_exit()
    {
        write_setting();
        // The file is written before the screen is hidden.
        setting_screen.enabled = false;

    }
    public static void Toggle_setting_menu()
    {

        // This needs Start to have run first, since setting_screen is assigned only there.
        setting_screen.enabled = true;

    }

    //解像度プルダウン
    public void Onset_res()
    {

        resolution_set(res.value);

        Setting_Common.resolution = res.value;
        
    }


    //セーブ
    public static void write_setting()
    {

        Setting_Common_save save = new Setting_Common_save();

        //解像度設定
        save.reresolution = Setting_Common.resolution;

        save.BGMvol= Setting_Common.BGMvol;
        save.SEvol= Setting_Common.SEvol;

        //--保存--
        //オブジェクトをJson形式に変換　JsonUtility.ToJson
        string serialisedItemJson = JsonUtility.ToJson(save);

        //保存処理　StreamWriter インスタンス化
        StreamWriter w = new StreamWriter(filepath, false);

        //必要な情報をstream に書き込む
        w.WriteLine(serialisedItemJson);

        //閉じる
        w.Close();
        Debug.Log("serialisedItemJson " + serialisedItemJson);

    }

    //ロード
    public static void read_setting()
    {
        if (!File.Exists(filepath))
        {

            // When no file exists, the current Setting_Common values are written first, so the
            // read below returns exactly those.
            write_setting();

        }

        //読み込みstream作成　StreamReader オブジェクト　インスタンス化
        StreamReader r = new StreamReader(filepath);

        //オブジェクト情報を格納　string
        string dataItem = r.ReadToEnd();

        //開放　Close
        r.Close();
        
        // The JSON field reresolution maps to Setting_Common.resolution.
        Setting_Common_save Item = JsonUtility.FromJson<Setting_Common_save>(dataItem);


        //解像度
        Setting_Common.resolution = Item.reresolution;
        resolution_set(Setting_Common.resolution);


        //音量
        Setting_Common.BGMvol = Item.BGMvol;
        Setting_Common.SEvol = Item.SEvol;

        Debug.Log("設定読み出し完了");

    }
    
    //解像度関数
    static void resolution_set(int val) {
        // Maps a code to a windowed size, since false means not fullscreen. Codes outside 0 to 3
        // leave the resolution unchanged.
        switch (val)
        {
            case 0:
                Screen.SetResolution(1024, 576, false);
                break;
            case 1:
                Screen.SetResolution(1280, 720, false);
                break;
            case 2:
                // Gives 1664x936, which keeps the same 16:9 ratio as the other sizes.
                Screen.SetResolution(1600 +64, 900 + 36, false);
                break;
            case 3:
                Screen.SetResolution(1920, 1080, false);
                break;
        }
    }
}
