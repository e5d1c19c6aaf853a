/*
 * Each test starts the game through Play, either fresh without Setting.json or by a bare Reset,
 * then types input lines and checks what the game prints, often the last `show` line for one
 * object, or its statics directly. State carries from one Type call to the next within a test, so
 * the order of typed steps matters.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The rules, branches and error paths that the jobs rest on.
/// </summary>
public class RuleTests
{
    /// <summary>
    /// Lines that take a fresh start into the game scene: wait, press the new-game button, then
    /// wait again.
    /// </summary>
    private static readonly string[] ToGameScene = { "wait 3", "button Onclick_NewGame", "wait 3.2" };

    [Fact]
    public void Dialogue_HoldShowsItWhole_ThatReleaseDoesNotDismiss_UnknownIdIsEmpty_ClosingTagTurnsTextWhite()
    {
        Play.Fresh(ToGameScene);
        string output = Play.Type("mouse down", "show");
        Assert.Equal("  Dialog, text \"<color=#ffffff>このテキストはサンプルです。\\nこの行から改行されます。\\n</color>\"", Play.Line(output, "Dialog"));
        Assert.DoesNotContain("inactive", Play.Line(output, "DialogArrow"));

        // Releasing the held button and waiting must leave event 000 active; only a full press and
        // release below moves on to 001.
        Play.Type("mouse up", "wait 1");
        Assert.Equal("Event_Table000_000(サンプルイベント)", Game_Common.Active_event_func);
        Play.Type("mouse down", "mouse up", "wait 0.1");
        Assert.Equal("Event_Table000_001(サンプルイベント)", Game_Common.Active_event_func);

        // Id 99 yields empty text, yet the arrow stays shown.
        Dialig_manager.SetDialog(99, true);
        output = Play.Type("wait 0.1", "show");
        Assert.Equal("  Dialog, text \"\"", Play.Line(output, "Dialog"));
        Assert.DoesNotContain("inactive", Play.Line(output, "DialogArrow"));

        // Text after a closing tag is wrapped in white, as the expected line shows.
        Dialig_manager.SetDialogAsText("<color=#ff0000>赤</color>白");
        output = Play.Type("wait 0.5", "show");
        Assert.Equal("  Dialog, text \"<color=#ff0000>赤</color><color=#ffffff>白</color>\"", Play.Line(output, "Dialog"));
    }

    [Fact]
    public void Events_MoveOnOnlyWhenDoneAndNoLongerRunning_AndMoreThanOneRunningIsReported()
    {
        Play.Fresh(ToGameScene);
        Events[] table = event_manager.GetEventTable(0);
        // Done alone must not advance the table; the event moves on only once Exec is cleared too.
        table[0].Done = true;
        Play.Type("wait 0.5");
        Assert.Equal("Event_Table000_000(サンプルイベント)", Game_Common.Active_event_func);
        table[0].Exec = false;
        Play.Type("wait 0.1");
        Assert.Equal("Event_Table000_001(サンプルイベント)", Game_Common.Active_event_func);

        Assert.Equal(0, event_manager.Main());
        // Marking event 3 as running beside the current one makes Main report 1, and the next
        // frame prints the over-limit message.
        event_manager.SetEventToExec(0, 3);
        Assert.Equal(1, event_manager.Main());
        Assert.Contains("イベント実行数が許容を超える", Play.Type("wait 0.1"));
    }

    [Fact]
    public void DebugConsole_IgnoresNoSpaceAndTablesPastTheEnd_AndLogsUnknownCommands()
    {
        Play.Fresh("wait 3", "key Home");
        // A command with no argument and table 2, past the end, both leave table 0 active and
        // print nothing.
        string output = Play.Type("type scene_read_tbl", "key Return", "type scene_read_tbl 2", "key Return", "show");
        Assert.DoesNotContain("シーン", output);
        Assert.Contains("active scene table -  0", Play.Line(output, "scene_info"));

        Assert.Contains("無効なデバッグコマンド", Play.Type("type load 1", "key Return"));
    }

    [Fact]
    public void SysPowerup_StartedInAScene_RunsThePowerUpSetup()
    {
        File.Delete(Play.SettingFile);
        Play.Reset();
        // Loading this registered scene runs sys_powerup without Host.Start, so the setup must
        // write Setting.json itself.
        SceneManager.Register("power_up", () => new GameObject("sys_powerup").AddComponent<sys_powerup>());
        SceneManager.LoadScene("power_up");
        string output = Play.Type("wait 0.1", "show");
        Assert.Contains("ゲーム起動開始", output);
        Assert.Contains("設定読み出し完了", output);
        Assert.True(File.Exists(Play.SettingFile));
        Assert.Equal("NOP", scene_loader.active_scene[0]);
        Assert.Contains("window 1024x576", output);
    }
}
