/*
 * Button handlers for the menu UI: some show one of two information panels and hide the other,
 * some write fixed text into them, and the rest load scenes by name. Hit01Exit returns to the Main
 * scene when the active scene is CeShi and quits the application otherwise.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIControl : MonoBehaviour
{

    public GameObject panelXiTongJieShao;
    public GameObject panelHelp;

    public Text textXTJS;
    public Text textHelp;

    public GameObject ceShi;
    public GameObject ceShiBtn;
    /// <summary>
    /// Being static, the count survives scene loads; this class only increments it, once per
    /// XiTiCeShi call.
    /// </summary>
    public static int ceShiCount = 0;

    public void HitOpenXTJS()
    {
        panelXiTongJieShao.SetActive(true);
        panelHelp.SetActive(false);
    }

    public void HitOpenHelp()
    {
        panelXiTongJieShao.SetActive(false);
        panelHelp.SetActive(true);
    }

    public void HitXTJS()
    {
        panelXiTongJieShao.SetActive(false);
    }

    public void HitHelp()
    {
        panelHelp.SetActive(false);
    }

    public void Hit01MuDi()
    {
        textXTJS.text = "通过三维交互的形式，充分展现榫卯的结构特性以及拆装顺序.......";
    }

    public void Hit02YiYi()
    {
        textXTJS.text = "通过对榫卯的拆装学习.......";
    }

    public void Hit03BuZhou()
    {
        textXTJS.text = "用鼠标点击红色闪光处，进行逐步拆除.......";
    }

    public void Hit04Help()
    {
        textHelp.text = "按下鼠标左键，移动鼠标，可以旋转模型，滚动鼠标中键，可以放大或缩小模型.......";
    }

    public void Hit05Version()
    {
        textHelp.text = "榫卯结构虚拟仿真实验Version1.0.......";
    }

    public void Hit00BackMain()
    {
        // Application.LoadLevel and SceneManager.LoadScene both replace the current scene with the
        // named one, which must be listed in the build settings.
        Application.LoadLevel("Main");
    }

    public void Hit01Exit()
    {
        if (SceneManager.GetActiveScene().name == "CeShi")
        {
            SceneManager.LoadScene("Main");
        }
        else
        {
            // Application.Quit is ignored when running in the Unity editor.
            Application.Quit();
        }
    }

    public void S01ChaJia()
    {
        Application.LoadLevel("S01_BaoJianSun");
    }
    public void S02ChaJia()
    {
        Application.LoadLevel("S02_ZhongJiao");
    }

    public void S03ChaJia()
    {
        Application.LoadLevel("S03_TZi");
    }
    public void S04ChaJia()
    {
        Application.LoadLevel("S04_JiaTou");
    }
    #region 檩枋、吊柱
    public void S05CuanBian()
    {
        Application.LoadLevel("S05_CuanBian");
    }
    public void S06CuanBian()
    {
        Application.LoadLevel("S06_YanDaiWo");
    }
    public void S07CuanBian()
    {
        Application.LoadLevel("S07_MenTou");
    }
    public void S08CuanBian()
    {
        Application.LoadLevel("S08_ZouMaQiao");
    }
    public void S09CuanBian()
    {
        Application.LoadLevel("S09_QiDing");
    }
    public void S10CuanBian()
    {
        Application.LoadLevel("S10_ChaJian");
    }
    #endregion
    #region 隔扇、楼梯、垂花门
    public void XiTiCeShi()
    {
        SceneManager.LoadScene("CeShi");
        // LoadScene completes on the next frame, so this increment still runs before the scene
        // changes.
        ceShiCount++;
    }
    #endregion 
}
