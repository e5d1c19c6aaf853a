using UnityEngine;
using UnityEngine.Video;

/// <summary>
/// Plays the intro video, then switches to the main system scenes and the title menu.
/// </summary>
public class intro_video : MonoBehaviour
{
    [SerializeField]
    private VideoPlayer videoPlayer;

    // Start is called before the first frame update
    void Start()
    {
        sys_powerup.sys_powerup_init();
    }

    // Update is called once per frame
    void Update()
    {
        videoPlayer.isLooping = true;
		 // Removing before adding keeps one handler although Update repeats this every frame.
		 videoPlayer.loopPointReached -= FinishPlayingVideo;
		 videoPlayer.loopPointReached += FinishPlayingVideo;
		 videoPlayer.Play();
    }

	    public void FinishPlayingVideo(VideoPlayer vp)
	    {
			videoPlayer.Stop();
			scene_loader.active_main_sys();
			// Must follow active_main_sys, which replaces all loaded scenes.
			scene_loader.active_scene_table(0);

	    }
}
