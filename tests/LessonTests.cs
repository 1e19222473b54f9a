/*
 * Runs each flow as a theory over every key of Scenes.lessons. Each lesson's Lesson entry supplies
 * its part names, clip stem and prefixes, chain length and label wait. The clip playing on
 * baoJianSun shows the current mode, and whether baoJianSun takes clicks shows whether the
 * whole-model collider sits in front of the parts. Hit01Chai, Hit02Zhuang, Hit03Chai, Hit04Zhuang
 * and Hit05BuJian are the buttons pressed to enter each flow.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The eight lessons share one flow: each test runs it on every lesson's own class and names.
/// </summary>
public class LessonTests : Play
{
    /// <summary>
    /// Builds one case per key, so a lesson added to Scenes.lessons joins every theory below.
    /// </summary>
    public static TheoryData<string> Lessons => new TheoryData<string>(Scenes.lessons.Keys);

    /// <summary>
    /// Zero-based index to a one-based two-digit suffix, for example 0 gives "01".
    /// </summary>
    static string Number(int index) => (index + 1).ToString("00");

    /// <summary>
    /// One entry per part, true where an object named stem plus that number exists. With three
    /// parts and stem biaoZhu, it checks biaoZhu01 to biaoZhu03.
    /// </summary>
    static bool[] Labels(Lesson lesson, string stem) => lesson.parts.Select((_, i) => Obj(stem + Number(i)) != null).ToArray();

    [Theory]
    [MemberData(nameof(Lessons))]
    public void Automatic_take_apart_shows_the_labels_after_the_wait_and_put_together_hides_them(string scene)
    {
        Lesson lesson = Scenes.lessons[scene];
        Do("load " + scene, "press Hit01Chai");
        Assert.Equal(lesson.stem + "_Open", Playing("baoJianSun"));
        // In the automatic clip the whole-model collider still takes clicks, unlike in the click
        // modes.
        Assert.True(Clickable("baoJianSun"));
        // No label exists 0.2 s before the lesson's wait ends, and every label exists once it has
        // passed.
        host.Wait(lesson.wait - 0.2);
        Assert.DoesNotContain(true, Labels(lesson, "biaoZhu"));
        host.Wait(0.2);
        Assert.DoesNotContain(false, Labels(lesson, "biaoZhu"));
        Do("press Hit02Zhuang");
        Assert.Equal(lesson.stem + "_Close", Playing("baoJianSun"));
        Assert.DoesNotContain(true, Labels(lesson, "biaoZhu"));
    }

    [Theory]
    [MemberData(nameof(Lessons))]
    public void A_mode_change_before_the_wait_ends_cancels_the_labels(string scene)
    {
        Lesson lesson = Scenes.lessons[scene];
        Do("load " + scene, "press Hit01Chai");
        // Switching modes halfway, then waiting a full further wait, passes the original deadline,
        // yet no label appears.
        host.Wait(lesson.wait / 2);
        Do("press Hit03Chai");
        host.Wait(lesson.wait);
        Assert.DoesNotContain(true, Labels(lesson, "biaoZhu"));
    }

    [Theory]
    [MemberData(nameof(Lessons))]
    public void Click_take_apart_goes_part_by_part_in_order(string scene)
    {
        Lesson lesson = Scenes.lessons[scene];
        Do("load " + scene, "press Hit03Chai");
        Assert.False(Clickable("baoJianSun"));
        // Out of turn: nothing happens.
        Do("click " + lesson.parts.Last());
        Assert.Equal(lesson.stem + "_Closed", Playing("baoJianSun"));
        // Only the first lesson.steps parts form the click chain, armed one at a time in order.
        for (int i = 0; i < lesson.steps; i++)
        {
            Assert.True(Flashing(lesson.parts[i]) && Clickable(lesson.parts[i]));
            Do("click " + lesson.parts[i]);
            // Each click plays the chai prefix plus that part's number, so the third click plays
            // lesson.chai + "03".
            Assert.Equal(lesson.chai + Number(i), Playing("baoJianSun"));
            // The clicked part is disarmed at once, before the next one is checked.
            Assert.False(Flashing(lesson.parts[i]) || Clickable(lesson.parts[i]));
        }
        // The whole-model collider is back in front of the parts.
        Assert.True(Clickable("baoJianSun"));
        Assert.DoesNotContain(lesson.parts, part => Flashing(part) || Clickable(part));
    }

    [Theory]
    [MemberData(nameof(Lessons))]
    public void Click_put_together_goes_in_reverse(string scene)
    {
        Lesson lesson = Scenes.lessons[scene];
        Do("load " + scene, "press Hit04Zhuang");
        Assert.Equal(lesson.stem + "_Opend", Playing("baoJianSun"));
        Assert.False(Clickable("baoJianSun"));
        // Out of turn: a part other than the chain's first changes nothing.
        Do("click " + lesson.parts[lesson.steps % lesson.parts.Length]);
        Assert.Equal(lesson.stem + "_Opend", Playing("baoJianSun"));
        // Walks the chain from steps - 1 down to 0. Clip names use the zhuang prefix with the same
        // numbers.
        for (int i = lesson.steps - 1; i >= 0; i--)
        {
            Assert.True(Flashing(lesson.parts[i]) && Clickable(lesson.parts[i]));
            Do("click " + lesson.parts[i]);
            Assert.Equal(lesson.zhuang + Number(i), Playing("baoJianSun"));
            Assert.False(Flashing(lesson.parts[i]) || Clickable(lesson.parts[i]));
        }
        Assert.True(Clickable("baoJianSun"));
        Assert.DoesNotContain(lesson.parts, part => Flashing(part) || Clickable(part));
    }

    /// <summary>
    /// names and heights follow lesson.parts order: the expected title text and page height for
    /// each pick.
    /// </summary>
    [Theory]
    [InlineData("S02_ZhongJiao", new[] { "腿足", "牙条", "牙条" }, new[] { 600, 600, 600 })]
    [InlineData("S03_TZi", new[] { "横材", "竖材" }, new[] { 626, 626 })]
    [InlineData("S04_JiaTou", new[] { "腿足", "牙条", "边抹" }, new[] { 709, 709, 709 })]
    [InlineData("S05_CuanBian", new[] { "抹头", "抹头", "大边", "大边", "穿带", "面心板" }, new[] { 709, 709, 709, 709, 709, 709 })]
    [InlineData("S06_YanDaiWo", new[] { "鹅脖", "扶手" }, new[] { 626, 626 })]
    [InlineData("S07_MenTou", new[] { "板1", "板2" }, new[] { 752, 602 })]
    [InlineData("S08_ZouMaQiao", new[] { "侧面围子", "抹头" }, new[] { 851, 783 })]
    [InlineData("S09_QiDing", new[] { "楔钉", "弧形弯材1", "弧形弯材2" }, new[] { 783, 783, 783 })]
    public void Inspection_shows_the_picked_part_and_its_page_and_closes(string scene, string[] names, int[] heights)
    {
        Lesson lesson = Scenes.lessons[scene];
        Do("load " + scene, "press Hit05BuJian");
        // Inspection removes the whole model, leaving only the parts to pick.
        Assert.Null(Obj("baoJianSun"));
        for (int i = 0; i < lesson.parts.Length; i++)
        {
            Scrollbar bar = Engine.objects.Find(o => o.name == "scrollBarValue").GetComponent<Scrollbar>();
            // Resetting the scrollbar to 0 makes the later check of 1 prove that the pick moved
            // the page to its top value.
            bar.value = 0;
            Do("click " + lesson.parts[i]);
            Assert.Equal(lesson.parts.Select((_, j) => j == i ? 1f : 0.15f), lesson.parts.Select(part => Obj(part).GetComponent<MeshRenderer>().material.color.a));
            Assert.Equal(lesson.parts.Select((_, j) => j == i), Labels(lesson, "biaoZhuT"));
            Assert.Equal(names[i], Obj("textName").GetComponent<Text>().text);
            // The page follows the index: sprite01 is used for the first part, and its size is 360
            // wide by that part's height.
            Assert.Equal("sprite" + Number(i), Obj("panelContent").GetComponent<Image>().sprite.name);
            Assert.Equal(new Vector2(360, heights[i]), Obj("panelContent").GetComponent<RectTransform>().sizeDelta);
            Assert.Equal(1, bar.value);
            // Dragging the page's scrollbar with the button held over the same part keeps the page where it is.
            bar.value = 0.5f;
            // The button stays held over the same part for 0.2 s.
            Input.mouseHeld = true;
            host.Wait(0.2);
            Input.mouseHeld = false;
            Assert.Equal(0.5f, bar.value);
        }
        Do("press Hit06CloseZhiShiDian");
        // The close button removes zhiShiDian.
        Assert.Null(Obj("zhiShiDian"));
    }
}
