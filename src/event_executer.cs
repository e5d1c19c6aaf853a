/*
 * Runs one event table in order, using the same array that event_manager holds, so flag changes
 * made through event_manager show here. Each call starts the current event, calls it again while
 * it runs if Loop is set, and moves on once it is Done with Exec cleared.
 */
using UnityEngine;

static public class event_executer
{
	private static int EventCnt;
	private static Events[] EventTable;
	private static bool Event_Exec_Lock;
	public static void Set_event_table(int event_table_master,int event_cnt)
	{
			Event_Exec_Lock = true;
			event_manager.InitializeSelectTable(event_table_master);
			EventCnt = event_cnt;
			EventTable = event_manager.GetEventTable(event_table_master);
			Event_Exec_Lock = false;
	}

	public static void Exec_event_table()
	{

		if(Event_Exec_Lock == false)
		{
			if(EventCnt < EventTable.Length)
			{
				if(EventTable[EventCnt].Done == false)
				{
					if(EventTable[EventCnt].Exec == false)
					{
						Game_Common.Active_event_func = EventTable[EventCnt].EventID;
						// The Func must set its own Exec, as each EventFunc does first, or it
						// would be started again on every call.
						EventTable[EventCnt].Func();
					}
					else
					{
						if(EventTable[EventCnt].Loop == true)
						{
							EventTable[EventCnt].Func();
						}
					}
				}
				else
				{
					if(EventTable[EventCnt].Exec == false)
					{
						EventCnt++;
					}
				}
			}
			else
			{
                Debug.Log("イベントカウンタがイベントテーブルの上限を超えました");
			}
		}

	}

}
