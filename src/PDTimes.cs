/*
 * Turns the canvas object on once the local date reaches a fixed cutoff and records that in
 * PlayerPrefs, so it also turns on at later runs. Start formats the current time, StringSprit
 * splits it into date and time parts, DetermineTheTime compares the date with the constants, and
 * DetermineFlag checks the stored record.
 */
using UnityEngine;

public class PDTimes : MonoBehaviour {
    const int tempYear = 2017;
    const int tempMonth = 12;
    const int tempday = 15;
    const int hours = 0;
    const int fen = 0;
    [SerializeField]
    GameObject canvas;
    string flag = string.Empty;//定义的本地标识

    string[] strs =  new string[3]; //分离出来的日期和时间
    string[] days = new string[3];  //分析出来年月日
    string[] times = new string[3]; //分析出来时分秒
    // Use this for initialization
	void Start () {
        Debug.Log(System.DateTime.Now);
        // ToString uses the current culture's format; StringSprit expects month/day/year, a space,
        // then the time.
        StringSprit(System.DateTime.Now.ToString());
        Debug.Log(PlayerPrefs.GetString("flag"));
	}

    /// <summary>
    /// 分离出来年月日和时分秒
    /// </summary>
    /// <param name="str"></param>
    void StringSprit(string str)
    {
        strs = str.Split(' ');
        DebugString(strs);   //分析字符串

        days = strs[0].Split('/');
        DebugString(days);

        times = strs[1].Split(':');
        DebugString(times);

        // The record is written only once the cutoff is reached, and its value must match the
        // string DetermineFlag compares against.
        if (DetermineTheTime() || DetermineFlag())
        {
            canvas.SetActive(true);
        }
        if (DetermineTheTime()==true)
        {
            flag = "false";
            PlayerPrefs.SetString("flag", "flase");
        }
    }

    //调式分离出来的时间点
    void DebugString(string[] str)
    {
        foreach (string item in str)
        {
            Debug.Log(item);
        }
    }

    //判断当前时间是否在设定的时间范围内
    bool DetermineTheTime()
    {
        // days holds month, day, year in that order; a part that is not a number makes int.Parse
        // throw.
        int year = int.Parse(days[2]);
        int month = int.Parse(days[0]);
        int day = int.Parse(days[1]);
        // A later year wins, then a later month, then a day at or past the cutoff day, so the
        // cutoff day itself counts.
        if (year > tempYear || (year == tempYear && (month > tempMonth || (month == tempMonth && day >= tempday))))      //年月日的判断
        {
            return true;
        }
        return false;
    }

    //判断本地是否有足够的储存来提供之前是否过期的内容
    bool DetermineFlag()
    {
        // True only when the key exists and holds the value StringSprit writes; a missing key or
        // any other value gives false.
        if (PlayerPrefs.HasKey("flag"))
        {
            if (PlayerPrefs.GetString("flag").Equals("flase"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        return false;
    }
}
