/*
 * Each test drives the game as a player would, feeding host command lines through Play.Fresh and
 * then Play.Type or Play.Restart, and checks the printed text, mostly lines of a show listing
 * picked by object name with Play.Line. Frame counts follow Host: a line of wait S runs S × 60
 * frames, rounded, plus the one frame after every line.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job, typed as a player would.
/// </summary>
public class JobTests
{
    [Fact]
    public void StartUp_WritesDefaultSettings_PlaysIntroVideo_ThenLoadsTitle()
    {
        // wait 1 gives 61 frames, about 1.02 s, still within the 2.0 s intro clip.
        string during = Play.Fresh("wait 1", "show");
        Assert.StartsWith("  videoPlayer, video intro playing", Play.Line(during, "videoPlayer"));
        // The settings file already holds the defaults after those frames.
        Assert.Equal("{\"reresolution\":0,\"BGMvol\":1,\"SEvol\":1}", File.ReadAllText(Play.SettingFile).Trim());

        // wait 2 adds 121 frames, well past the end of the 2.0 s clip.
        string after = Play.Type("wait 2", "show");
        // The host set 1024x768, so this checks a later SetResolution call.
        Assert.Contains("window 1024x576", after);
        // Searching from window skips log lines printed before the listing.
        Assert.DoesNotContain("videoPlayer", after.Substring(after.IndexOf("window")));
        Assert.Equal("  Consolebox, canvas off", Play.Line(after, "Consolebox"));
        Assert.Equal("  setting_screen, canvas off", Play.Line(after, "setting_screen"));
        Assert.Equal("  virsionText, text \"version：0.00002 - 2024/2/8\"", Play.Line(after, "virsionText"));
    }

    [Fact]
    public void TitleMenu_NewGame_FadesThenReplacesTitleWithGameScene_Once()
    {
        // The second NewGame and the Exit click must change nothing: the scene loads once and the
        // game does not quit.
        string output = Play.Fresh("wait 3", "button Onclick_NewGame", "button Onclick_NewGame", "button Onclick_Exit", "wait 2.9", "show");
        Assert.Equal("  SE_manager, audio se_select playing volume 1", Play.Line(output, "SE_manager"));
        Assert.Equal("  fade_in_box, image rgba(1.00, 1.00, 1.00, 1.00)", Play.Line(output, "fade_in_box"));
        Assert.Contains("  intro_menu", output);

        output = Play.Type("wait 0.2", "wait 5", "show");
        // The split yields one piece after the first only if the message appears exactly once.
        Assert.Single(output.Split("scene002(ニューゲーム01) シーンロード完了")[1..]);
        Assert.DoesNotContain("intro_menu", output.Substring(output.IndexOf("window")));
        Assert.Contains("  Dialig_manager", output);
        Assert.DoesNotContain("(the game has quit)", output);
    }

    [Fact]
    public void TitleMenu_Exit_FadesThenQuitsThreeSecondsLater()
    {
        // Counting the click line's own frame, 176 frames, about 2.93 s, pass after the click, too
        // soon to quit; wait 0.2 adds 13, about 3.15 s in all, and the game has quit.
        string output = Play.Fresh("wait 3", "button Onclick_Exit", "wait 2.9");
        Assert.DoesNotContain("(the game has quit)", output);
        Assert.Contains("(the game has quit)", Play.Type("wait 0.2"));
    }

    [Fact]
    public void MusicAndSoundEffects_PlayTheirClips_AtTheSliderVolumes()
    {
        // The set lines change the sliders directly; the frames that follow run before show reads
        // the audio sources.
        string output = Play.Fresh("wait 3", "button Onpoint_button", "set Setting_BGM_Vol 0.5", "set Setting_SE_Vol 0.25", "wait 0.1", "show");
        Assert.Equal("  BGM_manager, audio title_bgm playing volume 0.5", Play.Line(output, "BGM_manager"));
        Assert.Equal("  SE_manager, audio se_point playing volume 0.25", Play.Line(output, "SE_manager"));
    }

    [Fact]
    public void Settings_SetWindowAndVolumes_SaveOnExit_AndAreReadBackAtTheNextStart()
    {
        // Dropdown value 7 is entered between 2 and 1; only the last, 1, must remain in both the
        // window size and the saved file.
        string output = Play.Fresh("wait 3", "button Onclick_setting", "show", "set res 2", "button Onset_res",
            "set res 7", "button Onset_res", "set res 1", "button Onset_res", "set Setting_BGM_Vol 0.5", "show");
        // Splitting at window picks the first show listing, taken while the settings screen is
        // open.
        Assert.Equal("  setting_screen, canvas on", Play.Line(output.Split("window")[1], "setting_screen"));
        Assert.Contains("window 1280x720", output);

        output = Play.Type("button Onclick_exit", "show");
        Assert.Equal("  setting_screen, canvas off", Play.Line(output, "setting_screen"));
        Assert.Equal("{\"reresolution\":1,\"BGMvol\":0.5,\"SEvol\":1}", File.ReadAllText(Play.SettingFile).Trim());

        // The next start must read the saved file back into the window, dropdown and slider.
        output = Play.Restart("wait 3", "show");
        Assert.Contains("window 1280x720", output);
        Assert.Equal("  res, dropdown 1", Play.Line(output, "res"));
        Assert.Equal("  Setting_BGM_Vol, slider 0.5", Play.Line(output, "Setting_BGM_Vol"));
    }

    [Fact]
    public void GameScene_TypesEachDialogue_MovesTheHopper_AndQuitsAfterTheLast()
    {
        // The first listing comes 3.2 s and then 0.5 s after the click, while the first line is
        // still being typed, with no full stop yet and the arrow hidden.
        string output = Play.Fresh("wait 3", "button Onclick_NewGame", "wait 3.2", "wait 0.5", "show");
        string typing = Play.Line(output, "Dialog");
        Assert.StartsWith("  Dialog, text \"<color=#ffffff>こ</color><color=#ffffff>の</color>", typing);
        Assert.DoesNotContain("。", typing);
        Assert.Equal("  DialogArrow, inactive, image rgba(1.00, 1.00, 1.00, 1.00)", Play.Line(output, "DialogArrow"));
        Assert.StartsWith("  hopper, sprite off", Play.Line(output, "hopper"));

        output = Play.Type("wait 3", "show");
        // The \\n is a newline as show escapes it.
        Assert.EndsWith("<color=#ffffff>す</color><color=#ffffff>。</color><color=#ffffff>\\n</color>\"", Play.Line(output, "Dialog"));
        Assert.DoesNotContain("inactive", Play.Line(output, "DialogArrow"));

        // Down and up are separate lines, so the left button is held for exactly one frame.
        output = Play.Type("mouse down", "mouse up", "wait 3", "show");
        Assert.Contains("<color=#ffffff>、</color><color=#ff0000>色</color>", Play.Line(output, "Dialog"));
        Assert.Equal("  hopper, sprite on rgba(1.00, 1.00, 1.00, 1.00)", Play.Line(output, "hopper"));

        output = Play.Type("mouse down", "mouse up", "wait 3", "show");
        Assert.Contains("<color=#ffffff>ゲ</color>", Play.Line(output, "Dialog"));
        Assert.Equal("  hopper, sprite on rgba(0.59, 0.59, 0.59, 1.00)", Play.Line(output, "hopper"));

        output = Play.Type("mouse down", "mouse up", "wait 3", "show");
        Assert.Contains("<color=#ffffff>完</color>", Play.Line(output, "Dialog"));
        Assert.StartsWith("  hopper, sprite off", Play.Line(output, "hopper"));

        Assert.Contains("(the game has quit)", Play.Type("mouse down", "mouse up", "wait 1"));
    }

    [Fact]
    public void DialogueArrow_BlinksOnceTheTextIsDone()
    {
        // The two listings are 14 frames apart, about 0.23 s, and the arrow's image must have
        // changed between them.
        string output = Play.Fresh("wait 3", "button Onclick_NewGame", "wait 3.2", "mouse down", "mouse up", "show", "wait 0.2", "show");
        string[] shows = output.Split("window");
        Assert.NotEqual(Play.Line(shows[1], "DialogArrow"), Play.Line(shows[2], "DialogArrow"));
        Assert.DoesNotContain("inactive", Play.Line(shows[2], "DialogArrow"));
    }

    [Fact]
    public void DebugConsole_TogglesWithHome_ShowsThePanels_AndRunsTypedCommands()
    {
        string output = Play.Fresh("wait 3", "key Home", "wait 0.2", "show");
        Assert.Equal("  Consolebox, canvas on", Play.Line(output, "Consolebox"));
        string resources = Play.Line(output, "resource_info");
        Assert.Contains("\\n FPS -  59.99", resources);
        Assert.Contains("\\n wd_status -  True", resources);
        Assert.Contains("\\n event -  NOP", resources);
        Assert.Matches(@"Playing Time -  \d", resources);
        Assert.Contains("active scene table -  0\\n scene0 - intro_menu\\n scene1 - NOP", Play.Line(output, "scene_info"));
        Assert.Contains("resolution -  0\\n BGMvol -  1\\n SEvol -  1", Play.Line(output, "setting_info"));
        Assert.Contains("BGM -  0  True", Play.Line(output, "sound_info"));

        // type fills the first input field; Return is then down for the frame that follows its
        // line.
        output = Play.Type("type scene_read_tbl 1", "key Return", "wait 0.2", "show");
        Assert.Contains("intro_menu シーンアンロード完了", output);
        Assert.Contains("scene002(ニューゲーム01) シーンロード完了", output);
        Assert.Contains("event -  Event_Table000_000(サンプルイベント)", Play.Line(output, "resource_info"));

        output = Play.Type("type scene_read_tbl 0", "key Return", "wait 0.2", "show");
        Assert.Contains("scene002(ニューゲーム01) シーンアンロード完了", output);
        Assert.Contains("  intro_menu", output);
        Assert.Equal("  command_info, text \"command_type scene_read_tbl enter_value 0\"", Play.Line(output, "command_info"));

        output = Play.Type("key Home", "show");
        Assert.Equal("  Consolebox, canvas off", Play.Line(output, "Consolebox"));
    }

    [Fact]
    public void Watchdog_IsTrueWhileItsFourUpdate_AndFalseWhenOneStops()
    {
        string output = Play.Fresh("wait 3", "key Home", "wait 0.2", "show");
        Assert.Contains("wd_status -  True", Play.Line(output, "resource_info"));

        // Disabling the scene_loader behaviour makes Player skip its Update, since Live requires
        // enabled; wait 0.3 then runs 19 frames.
        GameObject.Find("scene_loader").GetComponent<scene_loader>().enabled = false;
        output = Play.Type("wait 0.3", "show");
        Assert.Contains("wd_status -  False", Play.Line(output, "resource_info"));
    }
}
