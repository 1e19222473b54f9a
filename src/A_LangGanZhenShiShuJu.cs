/*
 * Holds a Table made of a list of Infor rows, each a title and score kept as strings, and a list
 * of Score totals.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
// JSON读取
using LitJson;

public class Table
{
    public List<Infor> table = new List<Infor>();
    //最后的分数
    public List<Score> totleScore = new List<Score>();
}

public class Infor
{
    public string title;
    public string score;
}

public class Score
{
    public string totleScore;
}
