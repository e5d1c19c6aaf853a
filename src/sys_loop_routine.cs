/*
 * Runs the game's periodic tasks from one Update. Each frame, exec_routine checks three timers. It
 * runs the 10 ms group (the event count check and the debug console) and the 100 ms group
 * (resource sampling and the watchdog); the 1 s group only advances its timer. Start resets the
 * timers, the resource data and all event flags.
 */
using UnityEngine;

public class sys_loop_routine : MonoBehaviour
{
    private static float last_time_10ms;
    private static float last_time_100ms;
    private static float last_time_1000ms;


    // Start is called before the first frame update
    void Start()
    {
        last_time_10ms = 0; 
        last_time_100ms = 0; 
        last_time_1000ms = 0;
        resource_manager.pwon_init();
        event_manager.Initialize();


    }

    // Update is called once per frame
    void Update()
    {
        exec_routine();
        resource_manager.wd_sys_main = true;
    }

    public static void exec_routine()
    {

        if(Time.time - last_time_10ms >= 0.01f)
        {
            // A gap of twice the period is logged. At 30 fps frames are about 33 ms apart, so this
            // logs every frame; at 60 fps, about 16.7 ms apart, it does not.
            if(Time.time - last_time_10ms >= 0.02f)
            {
                Debug.Log("10ms周期処理がスキップされました");
            }

            event_manager.Main();
            DebugConsole.Debug_console_routine();
            last_time_10ms = Time.time;

        }

        if(Time.time - last_time_100ms >= 0.1f)
        {
            if(Time.time - last_time_100ms >= 0.2f)
            {
                Debug.Log("100ms周期処理がスキップされました");
            }
            resource_manager.exec_routine();
            last_time_100ms = Time.time;
        }

        if(Time.time - last_time_1000ms >= 1f)
        {
            if(Time.time - last_time_1000ms >= 2f)
            {
                Debug.Log("1000ms周期処理がスキップされました");
            }
            last_time_1000ms = Time.time;
        }


    }


}
