/*
 * Each test drives the host through Play's Do commands (load a scene, press a button, click an
 * object), then checks the active scene, objects found by name, printed output and static flags.
 * In Main a canvas covers the menu and its presses and clicks are refused, so the furniture test
 * calls MainUIScript's handlers by reflection. The other tests cover the intro and help panels in
 * CeShi, the lesson buttons, and the quiz counter and exit. Static state such as
 * UIControl.ceShiCount carries over between tests, so counts are compared against the value read
 * at the start of a test.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void Past_the_limit_the_canvas_covers_Main_and_the_flag_is_stored()
    {
        Do("load Main");
        Assert.NotNull(Obj("canvas"));
        // The stored string is compared exactly as written, "flase" included.
        Assert.Equal("flase", PlayerPrefs.GetString("flag"));
        Do("press HitOpenXTJS", "click canvas");
        // Both refusals reach the test only through console output that Play captures.
        Assert.Contains("press refused", Printed);
        Assert.Contains("click refused", Printed);
        Assert.Null(Obj("panelXiTongJieShao"));
    }

    // Behind the canvas, so the test presses the buttons itself.
    [Theory]
    [InlineData("ClickQuanYiBtn", "01_QuanYi")]
    [InlineData("ClickGuanMaoYiBtn", "02_GuanMaoYi")]
    [InlineData("ClickQiaoTouAn", "03_QiaoTouAn")]
    [InlineData("ClickBaXianZhuo", "04_BaXianZhuo")]
    [InlineData("ClickYuanJIaoGui", "05_YuanJiaoGui")]
    [InlineData("ClickDingXiangGui", "06_DingXiangGui")]
    [InlineData("ClickJiaZiChuang", "07_JiaZiChuang")]
    public void Furniture_buttons_load_their_scenes(string button, string scene)
    {
        Do("load Main");
        // The handler is looked up by its name from the theory data and invoked on the scene's
        // MainUIScript component.
        typeof(MainUIScript).GetMethod(button).Invoke(Obj("MainUIScript").GetComponent<MainUIScript>(), null);
        // One frame is run so that the requested scene change has taken effect before the active
        // scene is read.
        host.Frame();
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Intro_and_help_panels_hide_each_other_show_their_texts_and_close()
    {
        // Opening the intro panel after help has to close the help panel.
        Do("load CeShi", "press HitOpenHelp", "press HitOpenXTJS");
        Assert.Null(Obj("panelHelp"));
        Do("press Hit01MuDi");
        Assert.Equal("通过三维交互的形式，充分展现榫卯的结构特性以及拆装顺序.......", Obj("textXTJS").GetComponent<Text>().text);
        Do("press Hit02YiYi");
        Assert.Equal("通过对榫卯的拆装学习.......", Obj("textXTJS").GetComponent<Text>().text);
        Do("press Hit03BuZhou");
        Assert.Equal("用鼠标点击红色闪光处，进行逐步拆除.......", Obj("textXTJS").GetComponent<Text>().text);
        Do("press HitOpenHelp");
        Assert.Null(Obj("panelXiTongJieShao"));
        Do("press Hit04Help");
        Assert.Equal("按下鼠标左键，移动鼠标，可以旋转模型，滚动鼠标中键，可以放大或缩小模型.......", Obj("textHelp").GetComponent<Text>().text);
        Do("press Hit05Version");
        Assert.Equal("榫卯结构虚拟仿真实验Version1.0.......", Obj("textHelp").GetComponent<Text>().text);
        Do("press HitHelp");
        Assert.Null(Obj("panelHelp"));
        Do("press HitOpenXTJS", "press HitXTJS");
        Assert.Null(Obj("panelXiTongJieShao"));
    }

    [Theory]
    [InlineData("S01ChaJia", "S01_BaoJianSun")]
    [InlineData("S02ChaJia", "S02_ZhongJiao")]
    [InlineData("S03ChaJia", "S03_TZi")]
    [InlineData("S04ChaJia", "S04_JiaTou")]
    [InlineData("S05CuanBian", "S05_CuanBian")]
    [InlineData("S06CuanBian", "S06_YanDaiWo")]
    [InlineData("S07CuanBian", "S07_MenTou")]
    [InlineData("S08CuanBian", "S08_ZouMaQiao")]
    [InlineData("S09CuanBian", "S09_QiDing")]
    [InlineData("S10CuanBian", "S10_ChaJian")]
    [InlineData("Hit00BackMain", "Main")]
    public void Lesson_buttons_load_their_scenes(string button, string scene)
    {
        // S02_ZhongJiao is also the starting scene, so its own row checks that the scene reloads
        // itself.
        Do("load S02_ZhongJiao", "press " + button);
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Quiz_counts_its_entries_and_exit_goes_back_to_Main_from_it_and_quits_elsewhere()
    {
        Do("load S03_TZi");
        // The counter is static and keeps its value across tests, so only the increase is checked.
        int count = UIControl.ceShiCount;
        Do("press XiTiCeShi");
        Assert.Equal("CeShi", SceneManager.GetActiveScene().name);
        Assert.Equal(count + 1, UIControl.ceShiCount);
        Do("press Hit01Exit");
        Assert.Equal("Main", SceneManager.GetActiveScene().name);
        Assert.False(Engine.quit);
        // The same exit button quits when pressed outside the quiz scene.
        Do("load S03_TZi", "press Hit01Exit");
        Assert.True(Engine.quit);
    }
}
