using System;

/// <summary>
/// One row of staffUpdate.json: a district's prices for hiring its 2nd to 5th salesperson, as digit
/// strings. The first salesperson comes with the district, so cost1 is not kept.
/// </summary>
[Serializable]
public class StaffUpdate {

    public StaffUpdate(int _id, string _name, string _cost1, string _cost2, string _cost3, string _cost4, string _cost5)
    {
        COST2 = _cost2;
        COST3 = _cost3;
        COST4 = _cost4;
        COST5 = _cost5;
    }
    public string COST2
    {
        get; set;
    }
    public string COST3
    {
        get; set;
    }
    public string COST4
    {
        get; set;
    }
    public string COST5
    {
        get; set;
    }
}
