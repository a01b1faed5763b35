/*
 * Formats BigInteger values with digit-group separators and registers itself as the static
 * instance on Awake.
 */
using UnityEngine;
using CognitioConsulting.Numerics;
using System.Numerics;

public class NumberFormat : MonoBehaviour
{   
    //将数字以每三位数字中间加逗号的形式
    public string FormatNum(BigInteger num)
    {
        return num.ToString("N0");
    }
    public static NumberFormat format;
     public static NumberFormat instance { get => format; set => format = value; }

    void Awake()
    {
        instance = this;
    }
}
