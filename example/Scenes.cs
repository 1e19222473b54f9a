/*
 * Builds each scene in code rather than loading it. Build checks the name, clears the engine and
 * adds a camera, then adds that scene's scripts and objects: lesson scenes go through BuildLesson
 * with their Lesson record, and 07_JiaZiChuang through BuildBed. Both builders record, in a shared
 * map keyed by field name, the objects that script fields of that name must receive. Bind runs
 * last, so every script exists before its fields are filled. Part and Child hang new objects under
 * a model, and Part spaces them 2 units apart along x.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One lesson scene: its script, the stem of its whole-model clips, the stems of its step clips,
/// how many steps each click chain has, the wait before its labels show, and its parts' names.
/// </summary>
public record Lesson(Type script, string stem, string chai, string zhuang, int steps, float wait, params string[] parts);

/// <summary>
/// The scenes in the build, by the names that the code loads, made as the editor holds them.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Keyed by the scene name that code loads, which can differ from the clip stem, as
    /// S08_ZouMaQiao uses MaQiao. The steps count sets how many numbered Chai and Zhuang clips
    /// BuildLesson adds.
    /// </summary>
    public static readonly Dictionary<string, Lesson> lessons = new Dictionary<string, Lesson>
    {
        ["S02_ZhongJiao"] = new Lesson(typeof(S02ZhongJiao), "ZhongJiao", "ChaiZhongTou", "ZhuangZhongJiao", 3, 3.5f,
            "SMJG01_ZTS_ShuFangCai", "SMJG02_ZTS_HengFangCai2", "SMJG03_ZTS_HengFangCai1"),
        ["S03_TZi"] = new Lesson(typeof(S03TZi), "TZi", "TZiChai", "TZiZhuang", 2, 2.5f,
            "SMJG01_YXTZS_HengCai", "SMJG02_YXTZS_ShuCai"),
        ["S04_JiaTou"] = new Lesson(typeof(S04JiaTou), "JiaTou", "JiaTouChai", "JiaTouZhuang", 2, 3.5f,
            "SMJG01_JTS_TiuiZu", "SMJG02_JTS_YaZi", "SMJG03_JTS_BianMo"),
        ["S05_CuanBian"] = new Lesson(typeof(S05CuanBuan), "CuanBian", "CuanBianChai", "CuanBianZhuang", 5, 5.5f,
            "SMJG01_ZBDCZB_MoTou", "SMJG02_ZBDCZB_MoTou", "SMJG03_ZBDCZB_DaBianZuo", "SMJG04_ZBDCZB_DaBianYou", "SMJG05_ZBDCZB_ChuanDai", "SMJG06_ZBDCZB_MianXinBan"),
        ["S06_YanDaiWo"] = new Lesson(typeof(S06YanDaiWo), "YaDai", "YaDaiChai", "YaDaiZhuang", 1, 1.8f,
            "SMJG01_WYDGS_EBo", "SMJG02_WYDGS_FuShou"),
        ["S07_MenTou"] = new Lesson(typeof(S07MenTou), "MenTou", "MenTouChai", "MenTouZhuang", 1, 1.8f,
            "SMJG01_MTS_Ban1", "SMJG02_MTS_Ban2"),
        ["S08_ZouMaQiao"] = new Lesson(typeof(S08MaQiao), "MaQiao", "MaQiaoChai", "MaQiaoZhuang", 1, 1.8f,
            "SMJG01_ZMQ_CeMianWeZi", "SMJG02_ZMQ_MoTou"),
        ["S09_QiDing"] = new Lesson(typeof(S09QieDing), "QieDing", "QieDingChai", "QieDingZhuang", 2, 3.5f,
            "SMJG01_QDS_QieDing", "SMJG02_QDS_HuXingWanCai1", "SMJG03_QDS_HuXingWanCai2"),
    };

    // Their scripts are not part of this project, so these open empty.
    public static readonly string[] empty =
    {
        "S01_BaoJianSun", "S10_ChaJian", "01_QuanYi", "02_GuanMaoYi", "03_QiaoTouAn", "04_BaXianZhuo", "05_YuanJiaoGui", "06_DingXiangGui",
    };

    static readonly string[] bedClips =
    {
        "ChaiState", "AutoChai", "ZhuangState", "AutoZhuang", "Chai_1", "Chai_2", "Chai_3", "Zhuang_1", "Zhuang_2", "Zhuang_3",
    };

    /// <summary>
    /// Opens the scene; false, and nothing changes, for a name that is not in the build.
    /// </summary>
    public static bool Build(string scene)
    {
        // Main, CeShi and 07_JiaZiChuang are accepted without a lesson or empty entry.
        bool lesson = lessons.ContainsKey(scene);
        if (!lesson && !empty.Contains(scene) && scene != "Main" && scene != "CeShi" && scene != "07_JiaZiChuang")
        {
            // Returning before Clear leaves the current scene's objects and coroutines in place.
            return false;
        }
        // Drops every object and coroutine of the previous scene and clears any pending load, so
        // nothing carries over.
        Engine.Clear(scene);
        // A z of -10 puts the ray's origin behind every object placed here (z 0 or -1), so
        // Physics.Raycast can reach them all.
        new GameObject("Main Camera", typeof(Camera)).transform.position = new Vector3(0, 0, -10);
        // Maps a script field name to the object Bind must put in that field, ahead of any lookup
        // by object name.
        var named = new Dictionary<string, object>();
        if (scene == "Main")
        {
            Script(typeof(MainUIScript));
            Script(typeof(PDTimes));
        }
        // Main, CeShi and every lesson get UIControl and the two inactive help panels; the empty
        // scenes get only the camera.
        if (scene == "Main" || scene == "CeShi" || lesson)
        {
            Script(typeof(UIControl));
            Panel("panelXiTongJieShao", "textXTJS");
            Panel("panelHelp", "textHelp");
        }
        if (lesson)
        {
            BuildLesson(lessons[scene], named);
        }
        if (scene == "07_JiaZiChuang")
        {
            BuildBed(named);
        }
        // Runs after every builder, so any script field can refer to any object made above.
        Bind(named);
        return true;
    }

    static void BuildLesson(Lesson lesson, Dictionary<string, object> named)
    {
        Script(lesson.script);
        // The model's own collider is the whole-model collider, in front of all its parts.
        var model = new GameObject("baoJianSun", typeof(Animation), typeof(BoxCollider));
        // The box is centred over the parts and spans all of them. With 3 parts at x 0, 2 and 4,
        // it sits at x 2 with width 6, covering -1 to 5. Its z of -1 makes it the nearest hit.
        model.transform.position = new Vector3(lesson.parts.Length - 1, 0, -1);
        model.transform.localScale = new Vector3(lesson.parts.Length * 2, 1, 1);
        named["target"] = model;
        var clips = model.GetComponent<Animation>();
        // The Open clip lasts the lesson's wait, for example 3.5 s for S02_ZhongJiao; the three
        // pose clips last 2 s each.
        clips.AddClip(lesson.stem + "_Open", lesson.wait);
        foreach (string pose in new[] { "_Close", "_Closed", "_Opend" })
        {
            clips.AddClip(lesson.stem + pose, 2);
        }
        for (int i = 1; i <= lesson.steps; i++)
        {
            // Two-digit numbers, so 3 steps give ChaiZhongTou01 to 03 and ZhuangZhongJiao01 to 03.
            clips.AddClip(lesson.chai + i.ToString("00"), 2);
            clips.AddClip(lesson.zhuang + i.ToString("00"), 2);
        }
        // An inactive copy of the model that holds a second set of parts with renderers, bound to
        // the bJS01T-style names.
        var shadow = new GameObject("BaoJianSunT");
        shadow.SetActive(false);
        for (int i = 0; i < lesson.parts.Length; i++)
        {
            string number = (i + 1).ToString("00");
            GameObject part = Part(model, lesson.parts[i], i, typeof(BoxCollider), typeof(HighlightableObject));
            // With part colliders off, a ray over the model hits only the model's own collider.
            part.GetComponent<BoxCollider>().enabled = false;
            // One part object serves two fields; Bind hands each field the component of that
            // field's type.
            named["bJS" + number] = named["bJSFlash" + number] = part;
            named["bJS" + number + "T"] = Part(shadow, lesson.parts[i], i, typeof(BoxCollider), typeof(MeshRenderer));
            // Each model holds its labels.
            Child(model, "biaoZhu" + number).SetActive(false);
            Child(shadow, "biaoZhuT" + number).SetActive(false);
        }
        // The info panel and its children are built inactive.
        var panel = new GameObject("zhiShiDian");
        Child(panel, "panelContent", typeof(Image), typeof(RectTransform));
        Child(panel, "textName", typeof(Text));
        Child(panel, "scrollBarValue", typeof(Scrollbar));
        panel.SetActive(false);
    }

    static void BuildBed(Dictionary<string, object> named)
    {
        Script(typeof(CallAnim_JiaZiChuang));
        Script(typeof(TimeJson));
        var bed = new GameObject("jiaZiChuang_Modle", typeof(Animation));
        var show = new GameObject("DXJJ_JiaZiChuang001_Show", typeof(Animation));
        foreach (string clip in bedClips)
        {
            // Clips ending in State last 1 s, the others 6 s.
            bed.GetComponent<Animation>().AddClip(clip, clip.EndsWith("State") ? 1 : 6);
        }
        show.GetComponent<Animation>().AddClip("ChaiState", 1);
        show.GetComponent<Animation>().AddClip("AutoChai", 6);
        // 21 parts, JiaZiChuang01 to JiaZiChuang21, placed at x 0 to 40.
        var parts = new GameObject[21];
        for (int i = 0; i < parts.Length; i++)
        {
            string name = "JiaZiChuang" + (i + 1).ToString("00");
            parts[i] = Part(bed, name, i, typeof(MeshCollider), typeof(HighlightableObject), typeof(MeshRenderer));
            parts[i].GetComponent<MeshCollider>().enabled = false;
            GameObject shown = Part(show, name, i, typeof(MeshCollider), typeof(MeshRenderer));
            // Two materials per shown part, so Show prints two alphas once a colour is set.
            shown.GetComponent<MeshRenderer>().materials = new[] { new Material(), new Material() };
            // A part's first child is its label.
            Child(parts[i], name + "_BiaoZhu").SetActive(false);
            Child(shown, name + "_BiaoZhu").SetActive(false);
        }
        // Deactivated after its children are made; they inherit the hidden state through
        // activeInHierarchy.
        show.SetActive(false);
        // The array is passed as is, because Bind converts only a single GameObject to a
        // component.
        named["ClickObj"] = parts;
        named["jiaZiChuang_Modle_Show"] = show;
        named["target"] = bed;
        named["target_Show"] = show;
    }

    /// <summary>
    /// The object is named after the script's type, so Bind's lookup by field name can find a
    /// script object.
    /// </summary>
    static void Script(Type script)
    {
        new GameObject(script.Name, script);
    }

    static void Panel(string name, string text)
    {
        var panel = new GameObject(name);
        Child(panel, text, typeof(Text));
        panel.SetActive(false);
    }

    /// <summary>
    /// No position is set, so a child made here stays at the world origin unless the caller moves
    /// it, as Part does.
    /// </summary>
    static GameObject Child(GameObject parent, string name, params Type[] components)
    {
        var child = new GameObject(name, components);
        child.transform.SetParent(parent.transform);
        return child;
    }

    // Parts stand side by side.
    static GameObject Part(GameObject model, string name, int index, params Type[] components)
    {
        GameObject part = Child(model, name, components);
        // Positions are world positions here; index 2 gives x 4.
        part.transform.position = new Vector3(index * 2, 0, 0);
        return part;
    }

    /// <summary>
    /// Sets each script's serialized fields as the Inspector holds them: to what the scene names
    /// for the field, else to the scene's object of the field's name, else to a new inactive
    /// object of that name.
    /// </summary>
    static void Bind(Dictionary<string, object> named)
    {
        // All returns a list made up front, so objects that Inactive creates during the loop are
        // not visited and their scripts are not bound.
        foreach (MonoBehaviour script in Engine.All<MonoBehaviour>())
        {
            foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                Type type = field.FieldType;
                // As in the Inspector, only public fields or those marked SerializeField are
                // filled.
                bool serialized = field.IsPublic || field.IsDefined(typeof(SerializeField));
                // Skips fields whose type, or array element type, is not a UnityEngine.Object, and
                // fields that already hold a value.
                if (!serialized || !typeof(UnityEngine.Object).IsAssignableFrom(type.IsArray ? type.GetElementType() : type) || field.GetValue(script) != null)
                {
                    continue;
                }
                if (!named.TryGetValue(field.Name, out object value))
                {
                    // The order is: the scene's named entry, then a new Sprite named after the
                    // field, then the first object of that name, active or not, then a new
                    // inactive object.
                    value = type == typeof(Sprite) ? new Sprite { name = field.Name } : Engine.objects.Find(o => o.name == field.Name) ?? Inactive(field.Name, type);
                }
                // A GameObject goes to a component-typed field as its component of that type; if
                // it has none, the field stays null.
                field.SetValue(script, value is GameObject found && type != typeof(GameObject) ? found.GetComponent(type) : value);
            }
        }
    }

    static GameObject Inactive(string name, Type type)
    {
        // For a component-typed field, the new object carries that component, so the step after
        // can take it from the object.
        var made = type == typeof(GameObject) ? new GameObject(name) : new GameObject(name, type);
        made.SetActive(false);
        return made;
    }
}
