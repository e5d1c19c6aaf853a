/*
 * Plays a background track chosen by number. Play_BGM only stores the request. When the request
 * differs from the track now playing, Update stops the AudioSource, loads BGM[request] and plays
 * it. Stop_BGM sets both numbers to -1, so Update sees no change until a new request arrives.
 */
using UnityEngine;

public class BGM_manager : MonoBehaviour
{
    public static int now_play_bgmNo = -1;
    public static bool playing_bgm = false;

    public static int req_play_bgmNo =  -1;

    public AudioClip[] BGM;

    public GameObject audio_source;

    public static AudioSource audioSource;


    // Start is called before the first frame update
    void Start()
    {
        audioSource = GetComponent<AudioSource>();

    }

    // Update is called once per frame
    void Update()
    {
        // Reapplied each frame, so a volume setting takes effect on the next frame.
        audioSource.volume = Setting_Common.BGMvol;
        if(now_play_bgmNo != req_play_bgmNo)
        {
    		Debug.Log("BGM変更 No" + req_play_bgmNo);
            audioSource.Stop();
            audioSource.clip = BGM[req_play_bgmNo];
            audioSource.Play();
            playing_bgm = true;

            now_play_bgmNo = req_play_bgmNo;

        }

        resource_manager.wd_BGM = true;
    }

    public static void Play_BGM(int soundNo)
    {
        req_play_bgmNo = soundNo;
    }


    public static void Stop_BGM()
    {
        now_play_bgmNo = -1;
        req_play_bgmNo = -1;
        audioSource.Stop();
        playing_bgm = false;
    }
    

}
