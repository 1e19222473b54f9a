/*
 * Times how long a user spends in each of five modes of a beam animation demo and reports the
 * longest session per mode to the hosting web page as JSON. ClickButton, wired to UI buttons,
 * switches the active mode only while no clip is playing, and Update adds each frame's time to
 * that mode's running total. Every mode switch and every save folds the running totals into
 * per-mode maxima and restarts them. SaveDataToJson sends those maxima, or shows a hint panel for
 * three seconds if a clip is still playing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class TimeJson : MonoBehaviour
{
    /// <summary>
    /// At most one of these five flags is true at once: ClickButton sets exactly one for indexes 0
    /// to 4, SaveDataToJson clears them all, and TimeMeter reads them every frame.
    /// </summary>
    bool isAutoChai = false; //拆装标识
    bool isAutoZhuang = false; //装配标识
    bool isManualChai = false; //手动拆装
    bool isManualZhuang = false; //手动装配
    bool isPartsShow = false; //部件拆分展示标识
    [SerializeField]
    private GameObject panel_TsInfor;//提示板
    [SerializeField]
    private Animation target; //宝肩梁动画组件
    [SerializeField]
    private Animation target_Show;//宝肩梁拆分展示动画
    /// <summary>
    /// Filled from target's clips in Start and used by IsAnimPlaying to query both target and
    /// target_Show by name.
    /// </summary>
    private string[] animName;//宝肩梁动画数组
    private int animIndex = 0;
    TimeTable timeTable = new TimeTable();
    /// <summary>
    /// In each two-element pair TimeMeter writes [0] and SaveDataToJson reads [1]; every pair
    /// starts at zero.
    /// </summary>
    private float[] autoChaiTime = new float[2]; //自动拆时间数组
    private float[] manualChaiTime = new float[2]; //手动拆时间
    private float[] autoZhuangTime = new float[2]; //自动装配时间数组
    private float[] manualZhuangTime = new float[2];//手动装配时间数组
    private float[] partsShowTime = new float[2]; //部件拆分时间

    // Use this for initialization
    void Start()
    {
        //初始化动画
        animName = new string[target.GetClipCount()]; //创建数组长度,数组的长度由动画的片段决定
        // animIndex is a field, so this fill only works for one Start call. The array length equals
        // the clip count, so every slot is filled once.
        foreach (AnimationState st in target)
        {
            animName[animIndex++] = st.name;
        }
    }

    // Update is called once per frame
    void Update()
    {
        TimeMeter();
    }

    /// <summary>
    /// 检测动画是否播放
    /// </summary>
    /// <returns></returns>
    bool IsAnimPlaying()
    {
        // Returns true only when none of target's clip names is playing on either component, so
        // callers go ahead only when the scene is idle; animName must already be filled by Start.
        for (int i = 0; i < target.GetClipCount(); i++)
        {
            //判断动画是不是播放完成了
            if (target.IsPlaying(animName[i]) || target_Show.IsPlaying(animName[i]))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 控制相应标识符
    /// </summary>
    /// <param name="index"></param>
    public void ClickButton(int index)
    {
        // While any clip plays, this call does nothing, so the current mode and its running total
        // stay as they are.
        if (IsAnimPlaying())
        {
            switch (index)
            {
                case 0:
                    isAutoChai = true;
                    isAutoZhuang = false;
                    isManualChai = false;
                    isManualZhuang = false;
                    isPartsShow = false;
                    break;
                case 1:
                    isAutoChai = false;
                    isAutoZhuang = true;
                    isManualChai = false;
                    isManualZhuang = false;
                    isPartsShow = false;
                    break;
                case 2:
                    isAutoChai = false;
                    isAutoZhuang = false;
                    isManualChai = true;
                    isManualZhuang = false;
                    isPartsShow = false;
                    break;
                case 3:
                    isAutoChai = false;
                    isAutoZhuang = false;
                    isManualChai = false;
                    isManualZhuang = true;
                    isPartsShow = false;
                    break;
                case 4:
                    isAutoChai = false;
                    isAutoZhuang = false;
                    isManualChai = false;
                    isManualZhuang = false;
                    isPartsShow = true;
                    break;
                // An index outside 0 to 4 leaves the flags unchanged, but DetermineTheTime below
                // still runs, so the current mode's total is folded into its maximum and restarts
                // from zero.
                default:
                    Debug.Log("传入参数有误！！");
                    break;
            }
            DetermineTheTime(); //判断是否是最大时间
        }
    }

    /// <summary>
    /// 宝肩梁动画时间计时
    /// </summary>
    void TimeMeter()
    {
        //开始计时
        if (isAutoChai)
        {
            // Summing Time.deltaTime once per frame gives elapsed seconds, e.g. 60 frames of about
            // 0.0167 s add about 1.0.
            autoChaiTime[0] += Time.deltaTime;
        }
        if (isAutoZhuang)
        {
            autoZhuangTime[0] += Time.deltaTime;
        }
        if (isManualChai)
        {
            manualChaiTime[0] += Time.deltaTime;
        }
        if (isManualZhuang)
        {
            manualZhuangTime[0] += Time.deltaTime;
        }
        if (isPartsShow)
        {
            partsShowTime[0] += Time.deltaTime;
        }
    }

    /// <summary>
    /// 判断宝肩梁新时间是否大于之前的时间
    /// </summary>
    void DetermineTheTime()
    {
        // Index 0 is the running total of the session that just ended and index 1 the largest
        // such total seen at a check. For example, with 4.5 in [0] and 3.0 in [1], [1] becomes
        // 4.5. [0] then starts again from 0 for the next session.
        if (autoChaiTime[0] >= autoChaiTime[1])
        {
            autoChaiTime[1] = autoChaiTime[0];
        }
        autoChaiTime[0] = 0;
        if (autoZhuangTime[0] >= autoZhuangTime[1])
        {
            autoZhuangTime[1] = autoZhuangTime[0];
        }
        autoZhuangTime[0] = 0;
        if (manualChaiTime[0] >= manualChaiTime[1])
        {
            manualChaiTime[1] = manualChaiTime[0];
        }
        manualChaiTime[0] = 0;
        if (manualZhuangTime[0] >= manualZhuangTime[1])
        {
            manualZhuangTime[1] = manualZhuangTime[0];
        }
        manualZhuangTime[0] = 0;
        if (partsShowTime[0] >= partsShowTime[1])
        {
            partsShowTime[1] = partsShowTime[0];
        }
        partsShowTime[0] = 0;
    }

    /// <summary>
    /// 将宝肩梁时间保存为json文件
    /// </summary>
    public void SaveDataToJson()
    {
        if (IsAnimPlaying())
        {
            // Clearing every flag stops timing, and DetermineTheTime then counts the session in
            // progress toward the saved maxima.
            isAutoChai = false;
            isAutoZhuang = false;
            isManualChai = false;
            isManualZhuang = false;
            isPartsShow = false;
            DetermineTheTime(); //判断是否是最大时间
            Debug.Log("自动拆时间=" + autoChaiTime[1] + "自动装时间=" + autoZhuangTime[1] + "手动拆时间=" + manualChaiTime[1] + "手动装时间=" + manualZhuangTime[1] + "部件展示时间=" + partsShowTime[1]);
            // Concatenating with string.Empty turns each float into its default text form, e.g.
            // 4.5 becomes "4.5"; the same timeTable is overwritten on each save.
            timeTable.AutomaticDisassembly = string.Empty + autoChaiTime[1];
            timeTable.AutomaticInstallation = string.Empty + autoZhuangTime[1];
            timeTable.ManuallyRemove = string.Empty + manualChaiTime[1];
            timeTable.ManualInstallation = string.Empty + manualZhuangTime[1];
            timeTable.PartsShow = string.Empty + partsShowTime[1];
            sendToPlatform(JsonMapper.ToJson(timeTable));
        }
        else
        {
            panel_TsInfor.SetActive(true);
            // Stopping by name before starting again makes a repeated press restart the
            // three-second countdown rather than run two closers.
            StopCoroutine("ClosePanel_TsInfor");
            StartCoroutine("ClosePanel_TsInfor");
        }
    }

    /// <summary>
    /// 发送数据到平台
    /// </summary>
    /// <param name="str"></param>
    public void sendToPlatform(string str)
    {
        // Calls the JavaScript function getScriptFromPlugin in the hosting page with the JSON text
        // as its one argument.
        Application.ExternalCall("getScriptFromPlugin", str);
    }

    /// <summary>
    /// 提示面板延时关闭
    /// </summary>
    /// <returns></returns>
    IEnumerator ClosePanel_TsInfor()
    {
        yield return new WaitForSeconds(3.0f);
        panel_TsInfor.SetActive(false);
    }
}
