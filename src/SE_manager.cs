/*
 * Plays one sound effect at a time. Play_SE stores the clip number and raises playing_se. The next
 * Update stops whatever is playing, starts SE[number] and lowers the flag, so two requests in one
 * frame play only the later one.
 */
using UnityEngine;

public class SE_manager : MonoBehaviour
{

    public static bool playing_se = false;

    public static int req_play_seNo =  -1;

    public AudioClip[] SE;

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
        audioSource.volume = Setting_Common.SEvol;
        if(playing_se == true)
        {
            audioSource.Stop();
            audioSource.clip = SE[req_play_seNo];
            audioSource.Play();
            playing_se = false;

        }

    }

    public static void Play_SE(int soundNo)
    {
        req_play_seNo = soundNo;
        playing_se = true;
    }
    

}
