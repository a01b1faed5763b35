/*
 * Pairs an integer grade with a BigDecimal amount. Both are set in the constructor and can later
 * be read or replaced through properties.
 */
using UnityEngine;
using CognitioConsulting.Numerics;

public class ListDic
{
	int grade;
	BigDecimal num;
	public ListDic(int _grade,BigDecimal _num)
	{
        grade = _grade;
        num = _num;
    }
    public int Grade {
        get {
            return grade;
        }
        set {
            grade = value;
        }
    }

    public BigDecimal Num {
        get {
            return num;
        }
        set {
            num = value;
        }
    }
}
