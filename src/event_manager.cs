/*
 * Holds the event tables and the Exec/Done flags that track each event: not started when both are
 * false, running when Exec is set, finished when Done is set. Event functions change their own
 * flags through SetEventToExec and SetEventToDone, and event_executer reads the same arrays. Main,
 * run on the 10 ms tick, counts running events across all tables against ALLOW_EXEC_NUM.
 */
using UnityEngine;

static public class event_manager
{
	private static Events[] Eventfunc_Table000 =
	{
		new Events {No = 0,Func = eventfunc_Table000.EventFunc0000, Exec = false, Done = false, EventID = "Event_Table000_000(サンプルイベント)", Loop = true},
		new Events {No = 1,Func = eventfunc_Table000.EventFunc0001, Exec = false, Done = false, EventID = "Event_Table000_001(サンプルイベント)", Loop = true},
		new Events {No = 2,Func = eventfunc_Table000.EventFunc0002, Exec = false, Done = false, EventID = "Event_Table000_002(サンプルイベント)", Loop = true},
		new Events {No = 3,Func = eventfunc_Table000.EventFunc0003, Exec = false, Done = false, EventID = "Event_Table000_003(サンプルイベント)", Loop = true},
		new Events {No = 4,Func = eventfunc_Table000.EventFunc0004, Exec = false, Done = false, EventID = "Event_Table000_004(サンプルイベント)", Loop = false},
	};

	/// <summary>
	/// This is the length of table 000 only, 5 here, not the count over all tables.
	/// </summary>
	public static int Eventfunc_Table_Num = Eventfunc_Table000.Length;
		
	/// <summary>
	/// Must follow the tables it lists: static initializers run in text order, so an earlier
	/// position would capture null.
	/// </summary>
	private static Events[][] Eventfunc_TableMaster =
	{
		Eventfunc_Table000
	};

	public static int Eventfunc_Table_Master_Num = Eventfunc_TableMaster.Length; //全テーブルの個数

	/// <summary>
	/// Shared step counter for the dialog events: 0 means the dialog is not yet shown and 1 means
	/// waiting for the reader, so only one such event can be mid-step at a time.
	/// </summary>
	public static int ClickWaitSteps = 0;

	// ゲーム起動時にイベント管理情報をクリアする。
	public static void Initialize()
	{
		for(int tablenum = 0; tablenum < Eventfunc_Table_Master_Num; tablenum++)
		{
			for(int eventnum = 0; eventnum < Eventfunc_TableMaster[tablenum].Length; eventnum++)
			{
				// Clearing both flags returns an event to not started, so an executer pointing at
				// it will start it again.
				Eventfunc_TableMaster[tablenum][eventnum].Exec = false;
				Eventfunc_TableMaster[tablenum][eventnum].Done = false;
			}
		}
		return;
	}

	// マップイベントの世界変更時にイベント管理情報をクリアする。
	public static void InitializeSelectTable(int TableNum)
	{

		for(int eventnum = 0; eventnum < Eventfunc_TableMaster[TableNum].Length; eventnum++)
		{
			Eventfunc_TableMaster[TableNum][eventnum].Exec = false;
			Eventfunc_TableMaster[TableNum][eventnum].Done = false;
		}
		return;
	}


	public static void InitializeSelectEvent(int TableNum, int EventNum)
	{

		// Both indices must be valid for Eventfunc_TableMaster, or the array access throws.
		Eventfunc_TableMaster[TableNum][EventNum].Exec = false;
		Eventfunc_TableMaster[TableNum][EventNum].Done = false;
		return;
	}

	//定周期ルーチン入口
	public static int Main()
	{
		int state = 1;
		int exec_of_all = 0;
		for(int tablenum = 0; tablenum < Eventfunc_Table_Master_Num; tablenum++)
		{
			for(int eventnum = 0; eventnum < Eventfunc_TableMaster[tablenum].Length; eventnum++)
			{
				if(Eventfunc_TableMaster[tablenum][eventnum].Exec == true)
				{
					exec_of_all++;
				}
			}
		}

		// Returns 0 while at most one event runs; for example, two events with Exec set give 2 >
		// 1, so Main logs and returns 1.
		if(exec_of_all > ALLOW_EXEC_NUM)
		{
			Debug.Log("イベント実行数が許容を超える");
			state = 1;
		}
		else
		{
			state = 0;
		}

		return state;

	}

	
	public static Events[] GetEventTable(int TableNum)
	{
		return Eventfunc_TableMaster[TableNum];
	}


	public static void SetEventToDone(int TableNum, int EventNum)
	{
		Eventfunc_TableMaster[TableNum][EventNum].Done = true;
		Eventfunc_TableMaster[TableNum][EventNum].Exec = false;
	}

	public static void SetEventToExec(int TableNum, int EventNum)
	{
		Eventfunc_TableMaster[TableNum][EventNum].Done = false;
		Eventfunc_TableMaster[TableNum][EventNum].Exec = true;
	}

	public static bool GetEventStatus(int TableNum, int EventNum)
	{
		return Eventfunc_TableMaster[TableNum][EventNum].Exec;
	}

	public static bool GetEventDone(int TableNum, int EventNum)
	{
		return Eventfunc_TableMaster[TableNum][EventNum].Done;
	}

	private const int ALLOW_EXEC_NUM = 1; //同時実行許可数

	

}
