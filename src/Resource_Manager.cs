/*
 * Samples time, frame rate and memory for the debug console, and runs a watchdog. The Updates of
 * sys_loop_routine, scene_loader, DebugConsole and BGM_manager each set a flag. The 100 ms check
 * sets wd_status true only if all four were set since the last check.
 */
using UnityEngine;
using UnityEngine.Profiling;


public class resource_manager : MonoBehaviour
{
    // resource data
    public static float game_time;
    public static float fps;
    public static long mono_heap_size;
    public static long mono_user_size;
    public static long runtime_mem_size;
    public static long total_alloc_mem_size;

    public static bool wd_status;

    //watch dog handle
    public static bool wd_sys_main;
    public static bool wd_scene_loader;
    public static bool wd_debug_console;
    public static bool wd_BGM;

    public static void pwon_init()
    {
        game_time = 0;
        fps = 0;
        mono_heap_size = 0;
        mono_user_size = 0;
        runtime_mem_size = 0;
        total_alloc_mem_size = 0;
        wd_status = false;
    }

    public static void exec_routine()
    {
        game_time = Time.realtimeSinceStartup;
        // Uses the last frame only; for example, a 0.02 s frame gives 50.
        fps = 1/ Time.deltaTime;
        mono_heap_size = Profiler.GetMonoHeapSizeLong();
        mono_user_size = Profiler.GetMonoUsedSizeLong();
        total_alloc_mem_size =  Profiler.GetTotalAllocatedMemoryLong();
        watchdog();
    }

    static private void watchdog()
    {
        if(wd_sys_main == true && wd_scene_loader == true && wd_debug_console == true && wd_BGM == true)
        {
            wd_status = true;
        }
        else
        {
            wd_status = false;
        }
        // Cleared after each check, so a component that stops updating makes wd_status false at
        // the next check.
        wd_sys_main = false;
        wd_scene_loader = false;
        wd_debug_console = false;
        wd_BGM = false;
    }



}
