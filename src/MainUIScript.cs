/*
 * Menu button handlers, each loading one fixed scene by name through SwitchScene, which hands it
 * to SceneManager.LoadScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class MainUIScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
    //权益
    public void ClickQuanYiBtn()
    {
        SwitchScene("01_QuanYi");
    }
    //冠毛衣
    public void ClickGuanMaoYiBtn()
    {
        SwitchScene("02_GuanMaoYi");
    }
    //八仙桌
    public void ClickBaXianZhuo()
    {
        SwitchScene("04_BaXianZhuo");
    }
    //翘头案
    public void ClickQiaoTouAn()
    {
        SwitchScene("03_QiaoTouAn");
    }
    //架子床
    public void ClickJiaZiChuang()
    {
        SwitchScene("07_JiaZiChuang");
    }
    //圆角柜
    public void ClickYuanJIaoGui()
    {
        SwitchScene("05_YuanJiaoGui");
    }
    //顶箱柜
    public void ClickDingXiangGui()
    {
        SwitchScene("06_DingXiangGui");
    }



    /// <summary>
    /// Loading by name needs each string to match a scene in the build settings; LoadScene replaces
    /// the current scene.
    /// </summary>
    void SwitchScene(string str)                       
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(str);
    }
}
