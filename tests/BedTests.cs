/*
 * Drives the bed scene through the inherited Play helpers. Do issues commands, host.Wait advances
 * time, and the checks read which clip the model or show object plays, which of its twenty-one
 * parts flash and take clicks, and which label objects exist. Part names come from zero-based
 * indices. The timing tests parse the JSON argument of the last external call printed to the log.
 * Every test loads the scene itself before its first command.
 */
using System.Linq;
using LitJson;
using UnityEngine;
using Xunit;

public class BedTests : Play
{
    const string bed = "jiaZiChuang_Modle";
    const string show = "DXJJ_JiaZiChuang001_Show";

    /// <summary>
    /// Turns a zero-based index into a one-based two-digit suffix: Part(0) gives "JiaZiChuang01"
    /// and Part(20) gives "JiaZiChuang21".
    /// </summary>
    static string Part(int index) => "JiaZiChuang" + (index + 1).ToString("00");

    /// <summary>
    /// The range is inclusive, so Armed(4, 19) checks sixteen parts and Armed(20, 20) checks only
    /// the last. Every part in it must both flash and take clicks.
    /// </summary>
    static bool Armed(int from, int to) => Enumerable.Range(from, to - from + 1).All(i => Flashing(Part(i)) && Clickable(Part(i)));

    /// <summary>
    /// Indices 0 to 20 cover all twenty-one parts. This is true only when no part flashes and none
    /// takes clicks.
    /// </summary>
    static bool NoneArmed => Enumerable.Range(0, 21).All(i => !Flashing(Part(i)) && !Clickable(Part(i)));

    // The JSON of the last call to the page.
    JsonData Sent()
    {
        // Last throws when no printed line starts with the prefix, so a test calling Sent fails if
        // nothing was sent. After several saves it reads the newest one.
        string call = Printed.Split('\n').Last(l => l.StartsWith("ExternalCall getScriptFromPlugin("));
        // Keeps what follows the first opening parenthesis, then strips trailing ')' and '\r' to
        // leave the bare JSON argument.
        return JsonMapper.ToObject(call.Substring(call.IndexOf('(') + 1).TrimEnd(')', '\r'));
    }

    [Fact]
    public void Automatic_take_apart_shows_the_labels_once_it_ends_and_put_together_hides_them()
    {
        Do("load 07_JiaZiChuang", "press AutoChaiBtn");
        Assert.Equal("AutoChai", Playing(bed));
        // Labels are still absent at 5.5 s and present at 6 s, so they appear between those two
        // times.
        host.Wait(5.5);
        Assert.Null(Obj(Part(0) + "_BiaoZhu"));
        host.Wait(0.5);
        Assert.All(Enumerable.Range(0, 21), i => Assert.NotNull(Obj(Part(i) + "_BiaoZhu")));
        Do("press AutoZhuangBtn");
        Assert.Equal("AutoZhuang", Playing(bed));
        Assert.Null(Obj(Part(0) + "_BiaoZhu"));
    }

    [Fact]
    public void Click_take_apart_arms_each_group_after_its_delay()
    {
        Do("load 07_JiaZiChuang", "press ManualChaiBtn");
        Assert.True(Armed(0, 3));
        // Part(4) is outside the armed first group, so clicking it leaves the clip at ChaiState.
        Do("click " + Part(4));
        Assert.Equal("ChaiState", Playing(bed));
        // Any member of the armed group starts Chai_1 and disarms the whole group, so Part(0)
        // stops taking clicks.
        Do("click " + Part(2));
        Assert.Equal("Chai_1", Playing(bed));
        Assert.False(Clickable(Part(0)));
        // Not clickable before its delay, though already flashing.
        host.Wait(4.2);
        Assert.True(Flashing(Part(4)));
        // At 4.2 s this click is ignored and Chai_1 keeps playing. By 4.5 s parts 4 to 19 are
        // armed.
        Do("click " + Part(4));
        Assert.Equal("Chai_1", Playing(bed));
        host.Wait(0.3);
        Assert.True(Armed(4, 19));
        // Any part in 4 to 19 starts Chai_2. The lone last part is armed 4.5 s later.
        Do("click " + Part(10));
        Assert.Equal("Chai_2", Playing(bed));
        host.Wait(4.5);
        Assert.True(Armed(20, 20));
        Do("click " + Part(20));
        Assert.Equal("Chai_3", Playing(bed));
        Assert.True(NoneArmed);
    }

    [Fact]
    public void Click_put_together_arms_the_groups_in_reverse()
    {
        // Put together runs the groups backwards, starting with the single last part.
        Do("load 07_JiaZiChuang", "press ManualZhuangBtn");
        Assert.True(Armed(20, 20));
        Do("click " + Part(20));
        Assert.Equal("Zhuang_1", Playing(bed));
        // Not clickable at 8.7 s but armed at 9.0 s, so the second group's delay ends between the
        // two.
        host.Wait(8.7);
        Assert.False(Clickable(Part(4)));
        host.Wait(0.3);
        Assert.True(Armed(4, 19));
        // Part(5) rather than Part(4) shows that any member of the group starts the clip.
        Do("click " + Part(5));
        Assert.Equal("Zhuang_2", Playing(bed));
        host.Wait(4);
        Assert.True(Armed(0, 3));
        Do("click " + Part(0));
        Assert.Equal("Zhuang_3", Playing(bed));
        Assert.True(NoneArmed);
    }

    [Fact]
    public void Parts_show_brings_out_the_picked_part_with_its_label()
    {
        Do("load 07_JiaZiChuang", "press ManualPartsShowBtn");
        // Parts show removes the bed model and plays its clips on the separate show object
        // instead.
        Assert.Null(Obj(bed));
        Assert.Equal("ChaiState", Playing(show));
        Assert.Equal(1f, Obj(Part(3)).GetComponent<MeshRenderer>().material.color.a);
        Do("click " + Part(7));
        Assert.Equal("AutoChai", Playing(show));
        // After a pick, every material of the picked part is opaque and every material of the
        // other parts has alpha 0.15.
        Assert.All(Enumerable.Range(0, 21), i => Assert.All(Obj(Part(i)).GetComponent<MeshRenderer>().materials,
            m => Assert.Equal(i == 7 ? 1f : 0.15f, m.color.a)));
        // Among objects whose names end in _BiaoZhu, only the picked part's label is active.
        Assert.Equal(new[] { Part(7) + "_BiaoZhu" }, Engine.objects.Where(o => o.name.EndsWith("_BiaoZhu") && o.activeInHierarchy).Select(o => o.name));
        // Coming back to parts show starts again from the assembled pose, and the first pick takes it apart.
        host.Wait(6);
        Do("press ManualPartsShowBtn");
        host.Wait(1);
        Do("click " + Part(3));
        Assert.Equal("AutoChai", Playing(show));
    }

    [Fact]
    public void A_button_pressed_while_a_clip_plays_shows_the_hint_for_three_seconds()
    {
        // The second press arrives while AutoChai plays. It only shows the hint: the clip keeps
        // playing and no part is armed.
        Do("load 07_JiaZiChuang", "press AutoChaiBtn", "press ManualChaiBtn");
        Assert.NotNull(Obj("clickBtnTsInfor"));
        Assert.Equal("AutoChai", Playing(bed));
        Assert.False(Clickable(Part(0)));
        host.Wait(3);
        Assert.Null(Obj("clickBtnTsInfor"));
    }

    [Fact]
    public void Timing_counts_only_the_chosen_mode_and_sends_the_longest_run_of_each()
    {
        // Index 0 runs 2 s, index 4 runs 1 s, then index 0 runs 1 s more. The check expects 2 for
        // AutomaticDisassembly, not 3.
        Do("load 07_JiaZiChuang", "press ClickButton 0");
        host.Wait(2);
        Do("press ClickButton 4");
        host.Wait(1);
        // A shorter second run of the same mode: the longest run is sent, not the sum.
        Do("press ClickButton 0");
        host.Wait(1);
        Do("press SaveDataToJson");
        JsonData sent = Sent();
        // Times arrive as strings. The ranges allow a tenth of a second of overrun.
        Assert.InRange(double.Parse((string)sent["AutomaticDisassembly"]), 2, 2.1);
        Assert.InRange(double.Parse((string)sent["PartsShow"]), 1, 1.1);
        // Modes never chosen are sent as "0".
        Assert.Equal(new[] { "0", "0", "0" }, new[] { "AutomaticInstallation", "ManuallyRemove", "ManualInstallation" }.Select(k => (string)sent[k]));
    }

    [Fact]
    public void A_wrong_index_or_a_playing_clip_changes_no_mode()
    {
        // Index 9 prints the message and leaves index 2 as the mode. Index 1, pressed during
        // AutoChai, is ignored too. So all 6 s count toward ManuallyRemove, and
        // AutomaticInstallation stays "0".
        Do("load 07_JiaZiChuang", "press ClickButton 2", "press ClickButton 9");
        Assert.Contains("传入参数有误！！", Printed);
        Do("press AutoChaiBtn", "press ClickButton 1");
        host.Wait(6);
        Do("press SaveDataToJson");
        Assert.InRange(double.Parse((string)Sent()["ManuallyRemove"]), 6, 6.2);
        Assert.Equal("0", (string)Sent()["AutomaticInstallation"]);
    }

    [Fact]
    public void Saving_while_a_clip_plays_shows_the_hint_and_sends_nothing()
    {
        // Picking a part in parts show starts AutoChai on the show object, so the save lands while
        // a clip plays.
        Do("load 07_JiaZiChuang", "press ManualPartsShowBtn", "click " + Part(2), "press SaveDataToJson");
        Assert.NotNull(Obj("panel_TsInfor"));
        Assert.DoesNotContain("ExternalCall", Printed);
        host.Wait(3);
        Assert.Null(Obj("panel_TsInfor"));
    }

    [Fact]
    public void Score_table_reads_from_json_with_those_keys()
    {
        // The nested list item reuses the outer key name totleScore, so both levels must map.
        var read = JsonMapper.ToObject<Table>("{\"table\":[{\"title\":\"榫卯\",\"score\":\"10\"}],\"totleScore\":[{\"totleScore\":\"90\"}]}");
        Assert.Equal(("榫卯", "10"), (read.table.Single().title, read.table.Single().score));
        Assert.Equal("90", read.totleScore.Single().totleScore);
    }
}
