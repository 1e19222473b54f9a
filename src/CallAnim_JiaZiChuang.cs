/*
 * Drives a model's clips from UI buttons in three ways: automatic clip pairs, step-by-step manual
 * modes, and a parts view on a second copy of the model. Buttons act only while no main-model clip
 * plays; otherwise clickBtnTsInfor shows for three seconds. The manual modes set flags that Update
 * polls every frame, raycasting left clicks against ClickObj groups 0–3, 4–19 and 20; each click
 * plays the next clip, and delayed coroutines make the next group clickable. The parts view swaps
 * in the Show model, tints every part translucent gray and brings the clicked one to full alpha
 * with its label. Labels, the first child of each model child, are hidden at start and at every
 * clip start, and reappear near the end of AutoChai.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class CallAnim_JiaZiChuang : MonoBehaviour
{
    [SerializeField]
    GameObject jiaZiChuang_Modle;
    [SerializeField]
    GameObject jiaZiChuang_Modle_Show;           //部件展示的手动自动播放
    [SerializeField]
    GameObject clickBtnTsInfor;

    /// <summary>
    /// Filled in Start; IsAnimPlaying indexes it up to the clip count, so it must be built before
    /// any button is used.
    /// </summary>
    string[] animName;
    [SerializeField]
    GameObject[] ClickObj;                      //手动拆车数组
    bool manualChai;                           //手动拆的标识
    /// <summary>
    /// Each manual or parts button sets one of manualChai, manualZhuang and partsShowState and
    /// clears the other two.
    /// </summary>
    bool manualZhuang;
    /// <summary>
    /// Stays true until the first part click after ManualPartsShowBtn, which sets it again.
    /// </summary>
    bool isShowAnim = true;

    bool partsShowState;

    string[] nameArray;                         //展示部件展示的名字数组
    void Start()
    {
        // Copies clip names in the order the Animation enumerates its states, so IsAnimPlaying can
        // ask about each clip by name.
        int animIndex = 0;
        animName = new string[jiaZiChuang_Modle.GetComponent<Animation>().GetClipCount()];//动画片段名字的数量
        foreach (AnimationState anim in jiaZiChuang_Modle.GetComponent<Animation>()) //循环遍历动画名字
        {
            animName[animIndex++] = anim.name;
        }

        // Hiding the labels on both models here keeps them off until ChaiAnimLate_ShowBiaoZhu or
        // IsPartsShow turns them on.
        for (int i = 0; i < jiaZiChuang_Modle.transform.childCount; i++)
        {
            if (jiaZiChuang_Modle.transform.GetChild(i).transform.childCount != 0) //动画动作没有之前把部件说明界面关闭
            {
                jiaZiChuang_Modle.transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(false);
            }
        }

        for (int i = 0; i < jiaZiChuang_Modle_Show.transform.childCount; i++)
        {
            if (jiaZiChuang_Modle_Show.transform.GetChild(i).transform.childCount != 0) //动画动作没有之前把部件说明界面关闭
            {
                jiaZiChuang_Modle_Show.transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(false);
            }
        }

        //初始化部件展示摸个的名字
        nameArray = new string[jiaZiChuang_Modle.transform.childCount];
        // Names come from the main model, yet PartShow matches clicks on the Show model against
        // them, so both models' children must share names.
        for (int i = 0; i < jiaZiChuang_Modle.transform.childCount; i++)
        {
            nameArray[i] = jiaZiChuang_Modle.transform.GetChild(i).gameObject.name;
        }
    }

    // Update is called once per frame
    void Update()
    {

        // Each mode flag is polled here, while the label check at the end runs every frame in
        // every mode and looks only at the AutoChai clip.
        if (manualChai)
        {
            ManualChaiCall();
        }

        if (manualZhuang)
        {

            ManualZhuangCall();
        }

        if (partsShowState)//部件展示的部件手动展示
        {
            PartShow();
        }


        ChaiAnimLate_ShowBiaoZhu();     //动画播放结束后打开部件的名字
    }

    /// <summary>
    /// 动画调用接口，字符串为动画名字，手动模式为Transform后部件的进入情况及点击选择
    /// </summary>
    /// <param name="str"></param>
    public void CallAnimInter(string str)
    {
        // Switching back to the main model also hides the Show model left on by the parts view.
        jiaZiChuang_Modle.SetActive(true);
        jiaZiChuang_Modle_Show.SetActive(false);
        // Animation.Stop() with no argument stops every clip on the component, so nothing from an
        // earlier step keeps running when Play starts the new clip.
        for (int i = 0; i < jiaZiChuang_Modle.GetComponent<Animation>().GetClipCount(); i++)
        {
            jiaZiChuang_Modle.GetComponent<Animation>().Stop();
        }

        manualChai = false;
        manualZhuang = false;

        for (int i = 0; i < ClickObj.Length; i++)//手动闪烁重置
        {
            ClickObj[i].GetComponent<MeshCollider>().enabled = false;
            ClickObj[i].GetComponent<HighlightableObject>().FlashingOff();

        }

        jiaZiChuang_Modle.GetComponent<Animation>().Play(str);
        // Labels from an earlier AutoChai are hidden here, so they stay off until AutoChai again
        // nears its end.
        CloseChaiAnimLate_ShowBiaoZhu();
    }

    //自动拆床
    public void AutoChaiBtn()
    {
        // IsAnimPlaying is true only when no main-model clip plays, so a click during a clip shows
        // the hint instead.
        if (IsAnimPlaying())
        {
            // Both calls run in the same frame, so the second call's Stop ends ChaiState before
            // AutoChai starts.
            CallAnimInter("ChaiState");
            CallAnimInter("AutoChai");
        }
        else
        {
            clickBtnTsInfor.SetActive(true);
            // Started by name so it can be found again by name: a repeated click stops the older
            // timer, so the hint shows for three seconds after the last click.
            StopCoroutine("ClickBtnTsInforClose");
            StartCoroutine("ClickBtnTsInforClose");
        }
    }

    //自动装床
    public void AutoZhuangBtn()
    {
        // Same flow as AutoChaiBtn, using ZhuangState and AutoZhuang.
        if (IsAnimPlaying())
        {
            CallAnimInter("ZhuangState");
            CallAnimInter("AutoZhuang");
        }
        else
        {
            clickBtnTsInfor.SetActive(true);
            StopCoroutine("ClickBtnTsInforClose");
            StartCoroutine("ClickBtnTsInforClose");
        }
    }

    //手动拆船
    public void ManualChaiBtn()
    {
        if (IsAnimPlaying())
        {
            CallAnimInter("ChaiState");
            manualChai = true;
            manualZhuang = false;
            partsShowState = false;
            // Every group is reset first, then only group 0–3 flashes and takes clicks, so the
            // first click can only start Chai_1.
            for (int i = 0; i < ClickObj.Length; i++)
            {
                ClickObj[i].GetComponent<MeshCollider>().enabled = false;
                ClickObj[i].GetComponent<HighlightableObject>().FlashingOff();
            }
            for (int i = 0; i < 4; i++)
            {
                ClickObj[i].GetComponent<MeshCollider>().enabled = true;
                ClickObj[i].GetComponent<HighlightableObject>().FlashingOn(Color.clear, Color.cyan, 0.8f);
            }
        }
        else
        {
            clickBtnTsInfor.SetActive(true);
            StopCoroutine("ClickBtnTsInforClose");
            StartCoroutine("ClickBtnTsInforClose");
        }
    }


    /// <summary>
    /// 手动拆船的逻辑
    /// </summary>
    void ManualChaiCall()
    {
        // A step happens only on a left press over a collider; groups whose colliders are off
        // cannot be hit until their coroutine turns them back on.
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {
            if (Input.GetMouseButtonDown(0))
            {
                Debug.Log(hit.collider.gameObject.name);

                // A part in 0–3 plays Chai_1 and arms 4–19 after 4 s; a part in 4–19 plays Chai_2
                // and arms 20 after 4 s; part 20 plays Chai_3 and ends the mode.
                if (CycleCickName(hit.collider.gameObject, 0, 3))
                {
                    ManualChaiAndZhuangAnimPlay("Chai_1", 0, 3, 4, 19, false, 0);
                }
                else if (CycleCickName(hit.collider.gameObject, 4, 19))
                {
                    ManualChaiAndZhuangAnimPlay("Chai_2", 4, 19, 20, 20, false, 1);
                }
                else if (CycleCickName(hit.collider.gameObject, 20, 20))
                {
                    ManualChaiAndZhuangAnimPlay("Chai_3", 20, 20, 20, 20, true, 1);
                }
            }
        }
    }



    //手动装床
    public void ManualZhuangBtn()
    {
        if (IsAnimPlaying())
        {
            CallAnimInter("ZhuangState");
            jiaZiChuang_Modle.SetActive(true);
            manualChai = false;
            manualZhuang = true;
            partsShowState = false;
            for (int i = 20; i < ClickObj.Length; i++)
            {
                ClickObj[i].GetComponent<MeshCollider>().enabled = false;
                ClickObj[i].GetComponent<HighlightableObject>().FlashingOff();
            }

            // CallAnimInter has already switched every entry off, so only entries from 20 onward
            // flash and take clicks, making part 20 the first step.
            for (int i = 20; i < ClickObj.Length; i++)
            {
                ClickObj[i].GetComponent<HighlightableObject>().FlashingOn(Color.clear, Color.cyan, 0.8f);
                ClickObj[i].GetComponent<MeshCollider>().enabled = true;
            }

        }
        else
        {
            clickBtnTsInfor.SetActive(true);
            StopCoroutine("ClickBtnTsInforClose");
            StartCoroutine("ClickBtnTsInforClose");

        }
    }



    /// <summary>
    /// 手动装船的逻辑
    /// </summary>

    void ManualZhuangCall()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {
            if (Input.GetMouseButtonDown(0))
            {
                // Reverse order of the Chai steps: 20 plays Zhuang_1 and arms 4–19 after 8.5 s;
                // 4–19 plays Zhuang_2 and arms 0–3 after 3.5 s; 0–3 plays Zhuang_3 and ends the
                // mode.
                if (CycleCickName(hit.collider.gameObject, 20, 20))
                {
                    ManualChaiAndZhuangAnimPlay("Zhuang_1", 20, 20, 4, 19, false, 3);
                }

                else if (CycleCickName(hit.collider.gameObject, 4, 19))
                {
                    ManualChaiAndZhuangAnimPlay("Zhuang_2", 4, 19, 0, 3, false, 4);
                }
                else if (CycleCickName(hit.collider.gameObject, 0, 3))
                {
                    ManualChaiAndZhuangAnimPlay("Zhuang_3", 0, 3, 0, 3, true, 1);
                }
            }
        }  
    }
    //自动装床，自动拆床遍历数据打开部件名字展示
    void ChaiAnimLate_ShowBiaoZhu()
    {
        // normalizedTime is the play position as a fraction of the clip length, so 0.98 means the
        // last 2% of AutoChai; the main model must have a clip with that name.
        if (jiaZiChuang_Modle.GetComponent<Animation>()["AutoChai"].normalizedTime >= 0.98f)
        {
            for (int i = 0; i < jiaZiChuang_Modle.transform.childCount; i++)
            {
                if (jiaZiChuang_Modle.transform.GetChild(i).transform.childCount != 0)
                {
                    jiaZiChuang_Modle.transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(true);   //检查到部件名字字样会更改
                }
            }
        }
    }
    //下次播放动画无字样，通过提前关闭动画播放进行解决
    void CloseChaiAnimLate_ShowBiaoZhu()
    {
        // Only the main model's labels are hidden here; the Show model's labels are handled by
        // ManualPartsShowBtn and IsPartsShow.
        for (int i = 0; i < jiaZiChuang_Modle.transform.childCount; i++)
        {
            if (jiaZiChuang_Modle.transform.GetChild(i).transform.childCount != 0)
            {
                jiaZiChuang_Modle.transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(false);   //检查到部件名字字样会更改
            }
        }
    }



    /// 部件展示的手动自动情况及代码

    public void ManualPartsShowBtn()
    {
        if (IsAnimPlaying())
        {
            partsShowState = true;
            isShowAnim = true;
            manualZhuang = false;
            manualChai = false;
            jiaZiChuang_Modle.SetActive(false);
            jiaZiChuang_Modle_Show.SetActive(true);
            // Parks the Show model in ChaiState; its AutoChai clip waits for the first part click
            // in PartShow.
            jiaZiChuang_Modle_Show.GetComponent<Animation>().Play("ChaiState");
            for (int i = 0; i < jiaZiChuang_Modle_Show.transform.childCount; i++)
            {
                // Renderer.materials gives this renderer its own material instances, so the tint
                // changes only this object; every part becomes gray with alpha 0.15.
                for (int j = 0; j < jiaZiChuang_Modle_Show.transform.GetChild(i).GetComponent<MeshRenderer>().materials.Length; j++)
                {

                    jiaZiChuang_Modle_Show.transform.GetChild(i).GetComponent<MeshRenderer>().materials[j].color = new Color(0.58f, 0.58f, 0.58f, 0.15f);
                }
            }

            // The loop runs once, for child 3, which alone gets full alpha before any click;
            // .material sets only its first material.
            for (int j = 3; j <= 3; j++)
            {

                jiaZiChuang_Modle_Show.transform.GetChild(j).GetComponent<MeshRenderer>().material.color = new Color(0.58f, 0.58f, 0.58f, 1.0f);
            }

            for (int j = 0; j < jiaZiChuang_Modle_Show.transform.childCount; j++)
            {
                if (jiaZiChuang_Modle_Show.transform.GetChild(j).gameObject.transform.childCount != 0)
                {
                    jiaZiChuang_Modle_Show.transform.GetChild(j).gameObject.transform.GetChild(0).gameObject.SetActive(false);
                }
            }
        }
        else
        {
            clickBtnTsInfor.SetActive(true);
            StopCoroutine("ClickBtnTsInforClose");
            StartCoroutine("ClickBtnTsInforClose");


        }

    }


    //手动拆的部件的展示逻辑
    void PartShow()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {
            if (Input.GetMouseButtonDown(0))
            {
                // Any hit collider whose name matches a main-model child name counts as a part;
                // the range covers the whole of nameArray.
                if (ShowCycleCickName(hit.collider.gameObject, 0, nameArray.Length - 1))
                {
                    IsPartsShow(hit.collider.gameObject);
                    // The Show model's AutoChai clip plays only on the first part picked since the
                    // parts button put the model back in ChaiState. After that, clicks only change
                    // the highlight.
                    if (isShowAnim)
                    {
                        jiaZiChuang_Modle_Show.GetComponent<Animation>().Play("AutoChai");
                        isShowAnim = false;
                    }

                }
            }
        }
    }

    //判断部件是否被点击
    void IsPartsShow(GameObject obj)
    {

        // Every Show part is reset to 15% alpha gray and only the clicked object is raised to full
        // alpha, so one part stands out per click.
        for (int i = 0; i < jiaZiChuang_Modle_Show.transform.childCount; i++)
        {
            for (int j = 0; j < jiaZiChuang_Modle_Show.transform.GetChild(i).GetComponent<MeshRenderer>().materials.Length; j++)
            {

                jiaZiChuang_Modle_Show.transform.GetChild(i).GetComponent<MeshRenderer>().materials[j].color = new Color(0.58f, 0.58f, 0.58f, 0.15f);

            }
        }

        for (int i = 0; i < obj.GetComponent<MeshRenderer>().materials.Length; i++)
        {

            obj.GetComponent<MeshRenderer>().materials[i].color = new Color(0.58f, 0.58f, 0.58f, 1.0f);
        }
        for (int j = 0; j < jiaZiChuang_Modle_Show.transform.childCount; j++)
        {
            if (jiaZiChuang_Modle_Show.transform.GetChild(j).gameObject.transform.childCount != 0)
            {
                jiaZiChuang_Modle_Show.transform.GetChild(j).gameObject.transform.GetChild(0).gameObject.SetActive(false);
            }
        }

        // The label opens only when the clicked object's root has this name, so a same-named
        // object in another hierarchy gets the tint but no label.
        if (obj.transform.root.name == "DXJJ_JiaZiChuang001_Show" && obj.transform.childCount != 0)
        {
            obj.transform.GetChild(0).gameObject.SetActive(true);
        }
    }



    //动画是否在播放
    bool IsAnimPlaying()
    {
        // Returns false as soon as any main-model clip is playing and true when none is, which is
        // why every button goes ahead only on true.
        for (int i = 0; i < jiaZiChuang_Modle.GetComponent<Animation>().GetClipCount(); i++)
        {
            if (jiaZiChuang_Modle.GetComponent<Animation>().IsPlaying(animName[i]))
            {
                return false;
            }
        }
        return true;
    }

    //手动拆和向装的函数
    void ManualChaiAndZhuangAnimPlay(string animName, int openBox, int closeBox, int GlStart, int GlEnd, bool isEnd, int index)
    {
        // openBox..closeBox is the clicked group, whose colliders close; GlStart..GlEnd is the
        // next group, armed after a delay chosen by index; isEnd marks the last step. Example:
        // Chai_1 with 0, 3, 4, 19, false, 0 disables 0–3 and starts GlYanChi_0 on each of 4–19,
        // which flash at 4 s and take clicks at 4.5 s.
        for (int i = 0; i < ClickObj.Length; i++)
        {
            ClickObj[i].GetComponent<HighlightableObject>().FlashingOff();
        }
        jiaZiChuang_Modle.GetComponent<Animation>().Play(animName);   //播放拆床动画


        if (!isEnd)//播放当前动画，关闭之碰撞体，闪烁当前的手动模式轮廓定住其他的闪烁
        {
            for (int i = openBox; i <= closeBox; i++)
            {
                ClickObj[i].GetComponent<MeshCollider>().enabled = false;
            }


            // index 2 picks the 22 s delay; an index outside 0–4 starts no coroutine and leaves
            // the next group unclickable.
            for (int i = GlStart; i <= GlEnd; i++)
            {
                if (index == 0)
                {
                    StartCoroutine(GlYanChi_0(i));
                }
                else if (index == 1)
                {
                    StartCoroutine(GlYanChi_1(i));
                }
                else if (index == 2)
                {
                    StartCoroutine(GlYanChi_2(i));
                }

                else if (index == 3)
                {
                    StartCoroutine(GlYanChi_3(i));
                }
                else if (index == 4)
                {
                    StartCoroutine(GlYanChi_4(i));

                }

            }


        }

        // Clearing both flags stops Update from raycasting until a manual button is pressed again.
        if (isEnd)
        {
            for (int i = openBox; i <= closeBox; i++)
            {
                ClickObj[i].GetComponent<MeshCollider>().enabled = false;
                manualChai = false;
                manualZhuang = false;
            }

        }
    }

    //高光延迟播发 

    IEnumerator GlYanChi_0(int i)   //手动拆船
    {

        // The part flashes 0.5 s before its collider turns on, so it lights up before it can be
        // clicked.
        yield return new WaitForSeconds(4.0f);
        ClickObj[i].GetComponent<HighlightableObject>().FlashingOn(Color.clear, Color.cyan, 0.8f);
        yield return new WaitForSeconds(0.5f);
        ClickObj[i].GetComponent<MeshCollider>().enabled = true;


    }

    IEnumerator GlYanChi_1(int i)   //手动拆船
    {


        yield return new WaitForSeconds(4.0f);
        ClickObj[i].GetComponent<HighlightableObject>().FlashingOn(Color.clear, Color.cyan, 0.8f);
        yield return new WaitForSeconds(0.5f);
        ClickObj[i].GetComponent<MeshCollider>().enabled = true;


    }

    IEnumerator GlYanChi_2(int i)
    {


        yield return new WaitForSeconds(22.0f);
        ClickObj[i].GetComponent<HighlightableObject>().FlashingOn(Color.clear, Color.cyan, 0.8f);
        yield return new WaitForSeconds(0.5f);
        ClickObj[i].GetComponent<MeshCollider>().enabled = true;


    }


    IEnumerator GlYanChi_3(int i)
    {


        yield return new WaitForSeconds(8.5f);
        ClickObj[i].GetComponent<HighlightableObject>().FlashingOn(Color.clear, Color.cyan, 0.8f);
        yield return new WaitForSeconds(0.5f);
        ClickObj[i].GetComponent<MeshCollider>().enabled = true;


    }

    IEnumerator GlYanChi_4(int i)
    {


        yield return new WaitForSeconds(3.50f);
        ClickObj[i].GetComponent<HighlightableObject>().FlashingOn(Color.clear, Color.cyan, 0.8f);
        yield return new WaitForSeconds(0.5f);
        ClickObj[i].GetComponent<MeshCollider>().enabled = true;


    }


    //循环判断hit是否在数值之间
    bool CycleCickName(GameObject hit, int startIndex, int endIndex)
    {
        // Both ends are inclusive and parts are compared by name, so any object sharing a name
        // with an entry in the range matches.
        for (int i = startIndex; i <= endIndex; i++)
        {
            if (hit.gameObject.name == ClickObj[i].gameObject.name)
            {
                return true;
            }
        }


        return false;
    }
    //循环判断hit是否在数值之间//部件展示
    bool ShowCycleCickName(GameObject hit, int startIndex, int endIndex)
    {
        for (int i = startIndex; i <= endIndex; i++)
        {
            if (hit.gameObject.name == nameArray[i])
            {

                return true;
            }
        }
        return false;
    }


    IEnumerator ClickBtnTsInforClose()
    {
        yield return new WaitForSeconds(3.0f);
        clickBtnTsInfor.SetActive(false);
    }
}
