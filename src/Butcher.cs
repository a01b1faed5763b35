/*
 * Plain record for one butcher table row, built from butcher.json by ButcherData; GRADE is the
 * level where that row's profit bracket starts.
 */
using UnityEngine;

public class Butcher {

    public Butcher(int _id, int _grade, int _times, string _name, string _description)
    {
        ID = _id;
        GRADE = _grade;
        TIMES = _times;
        NAME = _name;
        DESCRIPTION = _description;
    }
    public int ID
    {
        get; set;
    }
    public int GRADE
    {
        get; set;
    }
    public int TIMES
    {
        get; set;
    }
    public string NAME
    {
        get; set;
    }
    public string DESCRIPTION
    {
        get; set;
    }
}
