/*
 * Event bodies for table 0, called by event_executer. The first four follow a two-step pattern
 * driven by event_manager.ClickWaitSteps. On step 0 each shows dialog N with an arrow, changes the
 * scene's sprite and moves to step 1. On later calls it waits for IsEndDialogDisp, then marks
 * itself Done and resets the step for the next event. The last event quits the application.
 */
using UnityEngine;

static public class eventfunc_Table000
{
	
	static public int EventFunc0000()
	{
		// Set on every call, so event_executer sees Exec and keeps calling this Loop event each
		// frame until it is Done.
		event_manager.SetEventToExec(0, 0);
		if(event_manager.ClickWaitSteps == 0)
		{
            Dialig_manager.SetDialog(0,true);
			event_manager.ClickWaitSteps = 1;
		}
		else if(event_manager.ClickWaitSteps == 1 && Dialig_manager.IsEndDialogDisp())
		{
			event_manager.SetEventToDone(0, 0);
			event_manager.ClickWaitSteps = 0;
		}
		return 0;
	}

	static public int EventFunc0001()
	{
		event_manager.SetEventToExec(0, 1);
		if(event_manager.ClickWaitSteps == 0)
		{
            Dialig_manager.SetDialog(1,true);
			scene_master_002.sprite_hopper.enabled = true; 
			event_manager.ClickWaitSteps = 1;
		}
		else if(event_manager.ClickWaitSteps == 1 && Dialig_manager.IsEndDialogDisp())
		{
			event_manager.SetEventToDone(0, 1);
			event_manager.ClickWaitSteps = 0;
		}
		return 0;
	}

	static public int EventFunc0002()
	{
		event_manager.SetEventToExec(0, 2);
		if(event_manager.ClickWaitSteps == 0)
		{
            Dialig_manager.SetDialog(2,true);
			// A grey tint at full opacity: RGB 150 of 255 dims the sprite to about 59%.
			scene_master_002.sprite_hopper.color = new Color32(150,150,150,255);
			event_manager.ClickWaitSteps = 1;
		}
		else if(event_manager.ClickWaitSteps == 1 && Dialig_manager.IsEndDialogDisp())
		{
			event_manager.SetEventToDone(0, 2);
			event_manager.ClickWaitSteps = 0;
		}
		return 0;
	}

	static public int EventFunc0003()
	{
		event_manager.SetEventToExec(0, 3);
		if(event_manager.ClickWaitSteps == 0)
		{
            Dialig_manager.SetDialog(3,true);
			scene_master_002.sprite_hopper.enabled = false; 
			event_manager.ClickWaitSteps = 1;
		}
		else if(event_manager.ClickWaitSteps == 1 && Dialig_manager.IsEndDialogDisp())
		{
			event_manager.SetEventToDone(0, 3);
			event_manager.ClickWaitSteps = 0;
		}
		return 0;
	}


	static public int EventFunc0004()
	{
		event_manager.SetEventToExec(0, 4);
		Application.Quit();
		return 0;
	}

}
