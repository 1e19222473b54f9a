/*
 * Drives an interactive model viewer with five modes chosen by public button methods: automatic
 * open, automatic close, step-by-step taking apart, step-by-step putting together, and a parts
 * view. Every frame, Update casts a ray from the mouse, and the three mode flags decide what a hit
 * on a part does; each button method sets at most one flag and clears the others. In the two step
 * modes, only the one part whose BoxCollider is enabled and highlighted can be clicked, so clicks
 * must follow a fixed order. In the parts view, holding the button over a part fills an info
 * panel. After an automatic open, a named coroutine shows labels after a delay; BiaoZhuF cancels
 * that coroutine whenever another mode starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class S05CuanBuan : MonoBehaviour
{
    private Vector2 mouseStartPos;  //Mouse start position
    private Vector2 mouseEndPos;    //Mouse end position

    /// <summary>
    /// Its Animation component plays every clip in this class. It is shown in every mode except the
    /// parts view, where BaoJianSunT replaces it.
    /// </summary>
    public GameObject baoJianSun;   //模型
    public GameObject BaoJianSunT;  //拆卸后模型
    /// <summary>
    /// Activated once in Start. Nothing else here touches it.
    /// </summary>
    public GameObject camerView;

    //标注
    public GameObject biaoZhu01;
    public GameObject biaoZhu02;
    public GameObject biaoZhu03;
    public GameObject biaoZhu04;
    public GameObject biaoZhu05;
    public GameObject biaoZhu06;

    //碰撞器组
    public GameObject bJS01;
    /// <summary>
    /// Only the BoxCollider of each of these objects is used. A part can be hit by the ray only
    /// while its collider is enabled, and that is how the step modes enforce their order.
    /// </summary>
    public GameObject bJS02;
    public GameObject bJS03;
    public GameObject bJS04;
    public GameObject bJS05;
    public GameObject bJS06;

    //高亮
    public HighlightableObject bJSFlash01;
    /// <summary>
    /// FlashingOn(Color.clear, Color.blue, 0.8f) marks the part that may be clicked next. Each step
    /// turns the current highlight off before turning the next one on, so at most one part flashes
    /// during a step mode.
    /// </summary>
    public HighlightableObject bJSFlash02;
    public HighlightableObject bJSFlash03;
    public HighlightableObject bJSFlash04;
    public HighlightableObject bJSFlash05;
    public HighlightableObject bJSFlash06;

    /// <summary>
    /// Mode flags read by Update. The button methods clear all three and then set at most one, so
    /// two flags are never true together.
    /// </summary>
    bool isShouChai;
    bool isShouZhuang;
    bool isBuJian;

    private float distanceY = 3;

    static Transform thing;

    /// <summary>
    /// Shown on every frame in the parts view while the button is held over any collider. It is
    /// hidden by the first four buttons and by Hit06CloseZhiShiDian.
    /// </summary>
    public GameObject zhiShiDian;

    /// <summary>
    /// Its sprite is swapped for each part in the parts view. Update also compares the sprite
    /// before and after to detect that the selection changed.
    /// </summary>
    public Image panelContent;
    public Text textName;
    public Sprite sprite01;
    public Sprite sprite02;
    public Sprite sprite03;
    public Sprite sprite04;
    public Sprite sprite05;
    public Sprite sprite06;

    /// <summary>
    /// Must carry a Scrollbar component, because Update fetches one from it to reset the panel's
    /// scroll position.
    /// </summary>
    public GameObject scrollBarValue;

    /// <summary>
    /// Renderers tinted in the parts view. All use grey 148/255, about 0.58 per channel; the
    /// selected part gets alpha 1 and every other part gets alpha 0.15.
    /// </summary>
    public GameObject bJS01T;
    public GameObject bJS02T;
    public GameObject bJS03T;
    public GameObject bJS04T;
    public GameObject bJS05T;
    public GameObject bJS06T;

    /// <summary>
    /// Enabled in the automatic modes and at the end of each step chain, and disabled while a step
    /// mode or the parts view is running. The raycast returns only the nearest enabled collider, so
    /// while this one is enabled, a hit on it keeps any part behind it from being hit.
    /// </summary>
    [SerializeField] private BoxCollider target;

    //标注
    public GameObject biaoZhuT01;
    public GameObject biaoZhuT02;
    public GameObject biaoZhuT03;
    public GameObject biaoZhuT04;
    public GameObject biaoZhuT05;
    public GameObject biaoZhuT06;

    // Use this for initialization
    void Start()
    {
        // Runs once, with no other setup. The mode flags start false, so Update ignores every hit
        // until a button method runs.
        camerView.SetActive(true);

    }

    // Update is called once per frame
    void Update()
    {
        // Camera.main must exist, or this line fails on every frame.
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;

        // A miss does nothing in any mode. The handling of a hit depends only on the hit
        // GameObject's name and the current mode flags.
        if (Physics.Raycast(ray, out hit))//如果射线碰撞到物体
        {
            // Taking-apart chain: part 01, then 02, 03, 04, 05. Each click disables the clicked
            // collider, plays that step's clip and enables and highlights the next part.
            if (isShouChai == true)
            {
                if (Input.GetMouseButtonDown(0))//按一下鼠标左键
                {
                    // The hit is fixed for the whole frame and the names all differ, so a click
                    // runs at most one branch. A collider enabled by this click is not handled
                    // until the next click.
                    if (hit.collider.gameObject.name == "SMJG01_ZBDCZB_MoTou")
                    {                    
                        bJS01.GetComponent<BoxCollider>().enabled = false;                        
                        bJSFlash01.FlashingOff();
                        
                        baoJianSun.transform.GetComponent<Animation>().Play("CuanBianChai01");
                        bJS02.GetComponent<BoxCollider>().enabled = true;
                        bJSFlash02.FlashingOn(Color.clear, Color.blue, 0.8f);
                    }

                    if (hit.collider.gameObject.name == "SMJG02_ZBDCZB_MoTou")
                    {                          
                        bJS02.GetComponent<BoxCollider>().enabled = false;
                        
                        bJSFlash02.FlashingOff();
                        
                        baoJianSun.transform.GetComponent<Animation>().Play("CuanBianChai02");
                        bJS03.GetComponent<BoxCollider>().enabled = true;
                        bJSFlash03.FlashingOn(Color.clear, Color.blue, 0.8f);
                    }
                    if (hit.collider.gameObject.name == "SMJG03_ZBDCZB_DaBianZuo")
                    {                       
                        bJS03.GetComponent<BoxCollider>().enabled = false;
                        
                        bJSFlash03.FlashingOff();                        
                        baoJianSun.transform.GetComponent<Animation>().Play("CuanBianChai03");
                        bJS04.GetComponent<BoxCollider>().enabled = true;
                        bJSFlash04.FlashingOn(Color.clear, Color.blue, 0.8f);
                    }
                    if (hit.collider.gameObject.name == "SMJG04_ZBDCZB_DaBianYou")
                    {         
                        bJS04.GetComponent<BoxCollider>().enabled = false;
                        
                        bJSFlash04.FlashingOff();
                        
                        baoJianSun.transform.GetComponent<Animation>().Play("CuanBianChai04");
                        bJS05.GetComponent<BoxCollider>().enabled = true;
                        bJSFlash05.FlashingOn(Color.clear, Color.blue, 0.8f);
                    }
                    if (hit.collider.gameObject.name == "SMJG05_ZBDCZB_ChuanDai")
                    {                         
                        bJS05.GetComponent<BoxCollider>().enabled = false;
                        
                        bJSFlash05.FlashingOff();                        
                        baoJianSun.transform.GetComponent<Animation>().Play("CuanBianChai05");
                        // Part 05 has no next part, so the chain ends here by enabling target.
                        // Part 06 is never part of this chain.
                        target.enabled = true;
                    }
                }
            }
            // Putting-together chain, the reverse order: part 05, then 04, 03, 02, 01, ending
            // again by enabling target.
            if (isShouZhuang == true)
            {
                if (Input.GetMouseButtonDown(0))//按一下鼠标左键
                {
                    if (hit.collider.gameObject.name == "SMJG05_ZBDCZB_ChuanDai")
                    {
                        
                        bJSFlash05.FlashingOff();
                        bJS05.GetComponent<BoxCollider>().enabled = false;
                        baoJianSun.transform.GetComponent<Animation>().Play("CuanBianZhuang05");
                        bJS04.GetComponent<BoxCollider>().enabled = true;
                        bJSFlash04.FlashingOn(Color.clear, Color.blue, 0.8f);

                    }
                    if (hit.collider.gameObject.name == "SMJG04_ZBDCZB_DaBianYou")
                    {
                     
                        
                        bJSFlash04.FlashingOff();
                        bJS04.GetComponent<BoxCollider>().enabled = false;
                        baoJianSun.transform.GetComponent<Animation>().Play("CuanBianZhuang04");
                        bJS03.GetComponent<BoxCollider>().enabled = true;
                        bJSFlash03.FlashingOn(Color.clear, Color.blue, 0.8f);
                    }

                    if (hit.collider.gameObject.name == "SMJG03_ZBDCZB_DaBianZuo")
                    {
                       
                        
                        bJSFlash03.FlashingOff();
                        bJS03.GetComponent<BoxCollider>().enabled = false;
                        baoJianSun.transform.GetComponent<Animation>().Play("CuanBianZhuang03");
                        bJS02.GetComponent<BoxCollider>().enabled = true;
                        bJSFlash02.FlashingOn(Color.clear, Color.blue, 0.8f);
                    }
                    if (hit.collider.gameObject.name == "SMJG02_ZBDCZB_MoTou")
                    {
                       
                        
                        bJSFlash02.FlashingOff();
                        bJS02.GetComponent<BoxCollider>().enabled = false;
                        baoJianSun.transform.GetComponent<Animation>().Play("CuanBianZhuang02");
                        bJS01.GetComponent<BoxCollider>().enabled = true;
                        bJSFlash01.FlashingOn(Color.clear, Color.blue, 0.8f);
                    }
                    if (hit.collider.gameObject.name == "SMJG01_ZBDCZB_MoTou")
                    {
                        
                        
                        bJSFlash01.FlashingOff();
                        bJS01.GetComponent<BoxCollider>().enabled = false;
                        baoJianSun.transform.GetComponent<Animation>().Play("CuanBianZhuang01");
                        // Last step of the reverse chain. Nothing further is enabled or
                        // highlighted after it.
                        target.enabled = true;
                    }

                }
            }

            // Uses GetMouseButton, so this runs on every frame the button is held. Dragging across
            // the parts therefore switches the selection live.
            if (isBuJian == true)
            {
                if (Input.GetMouseButton(0))//按住鼠标左键
                {
                    // Set before any name is checked, so a hit on a collider that is not one of
                    // the six parts still shows it.
                    zhiShiDian.SetActive(true);
                    // Records the sprite before the branches run, so the check after them can tell
                    // whether a new part was picked.
                    Sprite page = panelContent.sprite;

                    if (hit.collider.gameObject.name == "SMJG01_ZBDCZB_MoTou")
                    {
                        // Example: Color(148/255f, ...) gives about (0.58, 0.58, 0.58) for every
                        // part. Only the alpha channel singles out the hovered part: 1 for it,
                        // 0.15 for the rest.
                        bJS01T.GetComponent<MeshRenderer>().material.color = new Color(148 / 255f, 148 / 255f, 148 / 255f, 1);
                        bJS02T.GetComponent<MeshRenderer>().material.color = new Color(148 / 255f, 148 / 255f, 148 / 255f, 0.15f);
                        bJS03T.GetComponent<MeshRenderer>().material.color = new Color(148 / 255f, 148 / 255f, 148 / 255f, 0.15f);
                        bJS04T.GetComponent<MeshRenderer>().material.color = new Color(148 / 255f, 148 / 255f, 148 / 255f, 0.15f);
                        bJS05T.GetComponent<MeshRenderer>().material.color = new Color(148 / 255f, 148 / 255f, 148 / 255f, 0.15f);
                        bJS06T.GetComponent<MeshRenderer>().material.color = new Color(148 / 255f, 148 / 255f, 148 / 255f, 0.15f);

                        biaoZhuT01.SetActive(true);
                        biaoZhuT02.SetActive(false);
                        biaoZhuT03.SetActive(false);
                        biaoZhuT04.SetActive(false);
                        biaoZhuT05.SetActive(false);
                        biaoZhuT06.SetActive(false);

                        panelContent.sprite = sprite01;
                        textName.text = "抹头";
                        panelContent.GetComponent<RectTransform>().sizeDelta = new Vector2(360, 709); //图片长度360宽709
                    }

                    // Same pattern as the branch above, shifted by one index. Each branch writes
                    // all six colours and all six labels, so the previous selection never lingers.
                    if (hit.collider.gameObject.name == "SMJG02_ZBDCZB_MoTou")
                    {
                        bJS01T.GetComponent<MeshRenderer>().material.color = new Color(148 / 255f, 148 / 255f, 148 / 255f, 0.15f);
                        bJS02T.GetComponent<MeshRenderer>().material.color = new Color(148 / 255f, 148 / 255f, 148 / 255f, 1);
                        bJS03T.GetComponent<MeshRenderer>().material.color = new Color(148 / 255f, 148 / 255f, 148 / 255f, 0.15f);
                        bJS04T.GetComponent<MeshRenderer>().material.color = new Color(148 / 255f, 148 / 255f, 148 / 255f, 0.15f);
                        bJS05T.GetComponent<MeshRenderer>().material.color = new Color(148 / 255f, 148 / 255f, 148 / 255f, 0.15f);
                        bJS06T.GetComponent<MeshRenderer>().material.color = new Color(148 / 255f, 148 / 255f, 148 / 255f, 0.15f);
                        
                        biaoZhuT01.SetActive(false);
                        biaoZhuT02.SetActive(true);
                        biaoZhuT03.SetActive(false);
                        biaoZhuT04.SetActive(false);
                        biaoZhuT05.SetActive(false);
                        biaoZhuT06.SetActive(false);

                        panelContent.sprite = sprite02;
                        textName.text = "抹头";
                        panelContent.GetComponent<RectTransform>().sizeDelta = new Vector2(360, 709);
                    }
                    if (hit.collider.gameObject.name == "SMJG03_ZBDCZB_DaBianZuo")
                    {
                        bJS01T.GetComponent<MeshRenderer>().material.color = new Color(148 / 255f, 148 / 255f, 148 / 255f, 0.15f);
                        bJS02T.GetComponent<MeshRenderer>().material.color = new Color(148 / 255f, 148 / 255f, 148 / 255f, 0.15f);
                        bJS03T.GetComponent<MeshRenderer>().material.color = new Color(148 / 255f, 148 / 255f, 148 / 255f, 1);
                        bJS04T.GetComponent<MeshRenderer>().material.color = new Color(148 / 255f, 148 / 255f, 148 / 255f, 0.15f);
                        bJS05T.GetComponent<MeshRenderer>().material.color = new Color(148 / 255f, 148 / 255f, 148 / 255f, 0.15f);
                        bJS06T.GetComponent<MeshRenderer>().material.color = new Color(148 / 255f, 148 / 255f, 148 / 255f, 0.15f);

                        biaoZhuT01.SetActive(false);
                        biaoZhuT02.SetActive(false);
                        biaoZhuT03.SetActive(true);
                        biaoZhuT04.SetActive(false);
                        biaoZhuT05.SetActive(false);
                        biaoZhuT06.SetActive(false);

                        panelContent.sprite = sprite03;
                        textName.text = "大边";
                        panelContent.GetComponent<RectTransform>().sizeDelta = new Vector2(360, 709);
                    }
                    if (hit.collider.gameObject.name == "SMJG04_ZBDCZB_DaBianYou")
                    {
                        bJS01T.GetComponent<MeshRenderer>().material.color = new Color(148 / 255f, 148 / 255f, 148 / 255f, 0.15f);
                        bJS02T.GetComponent<MeshRenderer>().material.color = new Color(148 / 255f, 148 / 255f, 148 / 255f, 0.15f);
                        bJS03T.GetComponent<MeshRenderer>().material.color = new Color(148 / 255f, 148 / 255f, 148 / 255f, 0.15f);
                        bJS04T.GetComponent<MeshRenderer>().material.color = new Color(148 / 255f, 148 / 255f, 148 / 255f, 1);
                        bJS05T.GetComponent<MeshRenderer>().material.color = new Color(148 / 255f, 148 / 255f, 148 / 255f, 0.15f);
                        bJS06T.GetComponent<MeshRenderer>().material.color = new Color(148 / 255f, 148 / 255f, 148 / 255f, 0.15f);

                        biaoZhuT01.SetActive(false);
                        biaoZhuT02.SetActive(false);
                        biaoZhuT03.SetActive(false);
                        biaoZhuT04.SetActive(true);
                        biaoZhuT05.SetActive(false);
                        biaoZhuT06.SetActive(false);

                        panelContent.sprite = sprite04;
                        textName.text = "大边";
                        panelContent.GetComponent<RectTransform>().sizeDelta = new Vector2(360, 709);
                    }
                    if (hit.collider.gameObject.name == "SMJG05_ZBDCZB_ChuanDai")
                    {
                        bJS01T.GetComponent<MeshRenderer>().material.color = new Color(148 / 255f, 148 / 255f, 148 / 255f, 0.15f);
                        bJS02T.GetComponent<MeshRenderer>().material.color = new Color(148 / 255f, 148 / 255f, 148 / 255f, 0.15f);
                        bJS03T.GetComponent<MeshRenderer>().material.color = new Color(148 / 255f, 148 / 255f, 148 / 255f, 0.15f);
                        bJS04T.GetComponent<MeshRenderer>().material.color = new Color(148 / 255f, 148 / 255f, 148 / 255f, 0.15f);
                        bJS05T.GetComponent<MeshRenderer>().material.color = new Color(148 / 255f, 148 / 255f, 148 / 255f, 1);
                        bJS06T.GetComponent<MeshRenderer>().material.color = new Color(148 / 255f, 148 / 255f, 148 / 255f, 0.15f);

                        biaoZhuT01.SetActive(false);
                        biaoZhuT02.SetActive(false);
                        biaoZhuT03.SetActive(false);
                        biaoZhuT04.SetActive(false);
                        biaoZhuT05.SetActive(true);
                        biaoZhuT06.SetActive(false);

                        panelContent.sprite = sprite05;
                        textName.text = "穿带";
                        panelContent.GetComponent<RectTransform>().sizeDelta = new Vector2(360, 709);
                    }
                    // Part 06 can be selected only in the parts view; neither step chain enables
                    // or highlights its collider.
                    if (hit.collider.gameObject.name == "SMJG06_ZBDCZB_MianXinBan")
                    {
                        bJS01T.GetComponent<MeshRenderer>().material.color = new Color(148 / 255f, 148 / 255f, 148 / 255f, 0.15f);
                        bJS02T.GetComponent<MeshRenderer>().material.color = new Color(148 / 255f, 148 / 255f, 148 / 255f, 0.15f);
                        bJS03T.GetComponent<MeshRenderer>().material.color = new Color(148 / 255f, 148 / 255f, 148 / 255f, 0.15f);
                        bJS04T.GetComponent<MeshRenderer>().material.color = new Color(148 / 255f, 148 / 255f, 148 / 255f, 0.15f);
                        bJS05T.GetComponent<MeshRenderer>().material.color = new Color(148 / 255f, 148 / 255f, 148 / 255f, 0.15f);
                        bJS06T.GetComponent<MeshRenderer>().material.color = new Color(148 / 255f, 148 / 255f, 148 / 255f, 1);

                        biaoZhuT01.SetActive(false);
                        biaoZhuT02.SetActive(false);
                        biaoZhuT03.SetActive(false);
                        biaoZhuT04.SetActive(false);
                        biaoZhuT05.SetActive(false);
                        biaoZhuT06.SetActive(true);

                        panelContent.sprite = sprite06;
                        textName.text = "面心板";
                        panelContent.GetComponent<RectTransform>().sizeDelta = new Vector2(360, 709);
                    }
                    // Scrollbar value 1 scrolls the annotation panel back to the top only when
                    // the selection changes, so holding the button does not undo scrolling.
                    if (panelContent.sprite != page)
                    {
                        scrollBarValue.GetComponent<Scrollbar>().value = 1;
                    }
                }

            }



        }


    }



    //拆卸#1按钮
    public void Hit01Chai()
    {
        // Automatic open. BiaoZhuF runs before StartCoroutine, so a new press cancels any label
        // timer still pending from an earlier press.
        target.enabled = true;

        baoJianSun.SetActive(true);
        BaoJianSunT.SetActive(false);
        BiaoZhuF();
        isShouChai = false;
        isShouZhuang = false;
        isBuJian = false;

        // Stops whatever clip the previous mode left running before the open clip is played.
        baoJianSun.transform.GetComponent<Animation>().Stop();
        baoJianSun.transform.GetComponent<Animation>().Play("CuanBian_Open");

        // Started by its string name, because StopCoroutine("WaiterChai") in this class can only
        // stop a coroutine started that way.
        StartCoroutine("WaiterChai");
        ColliderControlF();
        FlashClose();
        zhiShiDian.SetActive(false);
    }

    /// <summary>
    /// Shows the six labels 5.5 s after an automatic open. Example: a press at t=0 and another at
    /// t=3 cancel the first timer, so the labels appear at t=8.5.
    /// </summary>
    IEnumerator WaiterChai()
    {
        yield return new WaitForSeconds(5.5f);
        BiaoZhuT();
    }



    //组装按钮
    public void Hit02Zhuang()
    {
        // Automatic close. It resets the same state as Hit01Chai but starts no label timer, so the
        // labels stay hidden.
        target.enabled = true;

        baoJianSun.SetActive(true);
        BaoJianSunT.SetActive(false);
        BiaoZhuF();
        isShouChai = false;
        isShouZhuang = false;
        isBuJian = false;

        baoJianSun.transform.GetComponent<Animation>().Stop();
        baoJianSun.transform.GetComponent<Animation>().Play("CuanBian_Close");

        ColliderControlF();
        FlashClose();
        StopCoroutine("WaiterChai");
        zhiShiDian.SetActive(false);
    }

    //手拆按钮
    public void Hit03Chai()
    {
        // Enters the taking-apart chain at part 01 and disables target so the parts can be hit.
        target.enabled = false;

        baoJianSun.SetActive(true);
        BaoJianSunT.SetActive(false);

        // Clears every part collider first; only after that is part 01 enabled. Reversing the two
        // steps would disable part 01 again.
        ColliderControlF();
        isShouChai = true;
        isShouZhuang = false;
        isBuJian = false;
        bJS01.GetComponent<BoxCollider>().enabled = true;
        baoJianSun.transform.GetComponent<Animation>().Stop();
        // Plays the starting pose before the first click; each later clip then runs from this
        // pose.
        baoJianSun.transform.GetComponent<Animation>().Play("CuanBian_Closed");

        BiaoZhuF();
        bJSFlash01.FlashingOn(Color.clear, Color.blue, 0.8f);
        bJSFlash02.FlashingOff();
        bJSFlash03.FlashingOff();
        bJSFlash04.FlashingOff();
        bJSFlash05.FlashingOff();
        bJSFlash06.FlashingOff();

        StopCoroutine("WaiterChai");
        zhiShiDian.SetActive(false);


    }

    //手装按钮
    public void Hit04Zhuang()
    {
        // Enters the putting-together chain at part 05, the part where the taking-apart chain
        // ends.
        target.enabled = false;

        baoJianSun.SetActive(true);
        BaoJianSunT.SetActive(false);

        ColliderControlF();
        isShouChai = false;
        isShouZhuang = true;
        isBuJian = false;

        baoJianSun.transform.GetComponent<Animation>().Stop();
        baoJianSun.transform.GetComponent<Animation>().Play("CuanBian_Opend");

        BiaoZhuF();
        bJSFlash01.FlashingOff();
        bJSFlash02.FlashingOff();
        bJSFlash03.FlashingOff();
        bJSFlash04.FlashingOff();
        bJSFlash05.FlashingOn(Color.clear, Color.blue, 0.8f);
        bJSFlash06.FlashingOff();

        // Part 05 is the only part collider enabled, since ColliderControlF ran above. The first
        // valid click is therefore part 05.
        bJS05.GetComponent<BoxCollider>().enabled = true;

        StopCoroutine("WaiterChai");
        zhiShiDian.SetActive(false);



    }


    //步件按钮
    public void Hit05BuJian()
    {
        // Parts view. It swaps the whole model for BaoJianSunT and disables target. It does not
        // stop the animation or change the part colliders or highlights.
        target.enabled = false;
        baoJianSun.SetActive(false);
        BaoJianSunT.SetActive(true);
        BiaoZhuF();

        isShouChai = false;
        isShouZhuang = false;
        isBuJian = true;

        // All six labels stay hidden until the button is held over a part in Update.
        biaoZhuT01.SetActive(false);
        biaoZhuT02.SetActive(false);
        biaoZhuT03.SetActive(false);
        biaoZhuT04.SetActive(false);
        biaoZhuT05.SetActive(false);
        biaoZhuT06.SetActive(false);




    }



    /// <summary>
    /// Shows all six labels at once. It is reached only from the WaiterChai timer.
    /// </summary>
    void BiaoZhuT()
    {
        biaoZhu01.SetActive(true);
        biaoZhu02.SetActive(true);
        biaoZhu03.SetActive(true);
        biaoZhu04.SetActive(true);
        biaoZhu05.SetActive(true);
        biaoZhu06.SetActive(true);
    }
    void BiaoZhuF()
    {
        // Cancelling the timer here keeps labels from a pending automatic open from appearing
        // after a later mode switch.
        StopCoroutine("WaiterChai");
        biaoZhu01.SetActive(false);
        biaoZhu02.SetActive(false);
        biaoZhu03.SetActive(false);
        biaoZhu04.SetActive(false);
        biaoZhu05.SetActive(false);
        biaoZhu06.SetActive(false);
    }

    /// <summary>
    /// Enables all six part colliders at once, the opposite of ColliderControlF.
    /// </summary>
    void ColliderControlT()
    {
        bJS01.GetComponent<BoxCollider>().enabled = true;
        bJS02.GetComponent<BoxCollider>().enabled = true;
        bJS03.GetComponent<BoxCollider>().enabled = true;
        bJS04.GetComponent<BoxCollider>().enabled = true;
        bJS05.GetComponent<BoxCollider>().enabled = true;
        bJS06.GetComponent<BoxCollider>().enabled = true;
    }

    /// <summary>
    /// Disables all six part colliders. Each button method that starts a step mode calls this
    /// before it enables the single starting collider.
    /// </summary>
    void ColliderControlF()
    {
        bJS01.GetComponent<BoxCollider>().enabled = false;
        bJS02.GetComponent<BoxCollider>().enabled = false;
        bJS03.GetComponent<BoxCollider>().enabled = false;
        bJS04.GetComponent<BoxCollider>().enabled = false;
        bJS05.GetComponent<BoxCollider>().enabled = false;
        bJS06.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// Turns off the highlight on all six parts. The step-mode methods do the same per part
    /// instead, and leave their starting part flashing.
    /// </summary>
    void FlashClose()
    {
        bJSFlash01.FlashingOff();
        bJSFlash02.FlashingOff();
        bJSFlash03.FlashingOff();
        bJSFlash04.FlashingOff();
        bJSFlash05.FlashingOff();
        bJSFlash06.FlashingOff();
    }


    //关闭指示点
    public void Hit06CloseZhiShiDian()
    {
        // Hides only the indicator. The mode flags stay as they are, so in the parts view the next
        // held-button frame over a collider shows it again.
        zhiShiDian.SetActive(false);
    }



}
