using System;

/// <summary>
/// One row of a district's tier table as UI_Area reads it: the level the tier starts at, its
/// profit step shown to the player, and the item's name and description.
/// </summary>
[Serializable]
public class AreaChange {

    public AreaChange(int _id, int _grade, int _times, string _name, string _description)
    {
        GRADE = _grade;
        TIMES = _times;
        NAME = _name;
        DESCRIPTION = _description;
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
