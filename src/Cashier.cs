/*
 * Plain record for one cashier table row built by CashierData; COST is a BigInteger parsed from
 * the JSON text, so unlike the int fields it has no int range limit.
 */
using UnityEngine;
using System.Numerics;

public class Cashier{
    public Cashier(int _id, string _condition, BigInteger _cost, int _grade,int _customersFloor)
    {
        ID = _id;
        CONDITION = _condition;
        COST = _cost;
        GRADE = _grade;
        CUSTOMERFLOOR = _customersFloor;
    }
    public int ID
    {
        get; set;
    }
    public string CONDITION
    {
        get; set;
    }
    public BigInteger COST
    {
        get; set;
    }
    public int GRADE
    {
        get; set;
    }
    public int CUSTOMERFLOOR
    {
        get; set;
    }
}
