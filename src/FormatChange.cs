using System.Globalization;
using System.Numerics;
using UnityEngine;

/// <summary>
/// Turns the digit strings of prices and incomes into the game's display text. Up to 8 whole
/// digits are grouped by commas ("10,000", "2,500,000") and a fraction is kept as given ("2.12").
/// From 9 digits on, the number is shown in the unit of 1000^(digits / 3) with 3 decimals cut, not
/// rounded, so it reads 0.100 to 99.999: 700000000 is "0.700B", 3.5e24 is "3.500S".
/// </summary>
public class FormatChange : MonoBehaviour
{
    public static FormatChange instance;

    // Units from 10^9 on, one per power of 1000; numbers past the last one keep it.
    private static readonly string[] units = { "B", "T", "q", "Q", "s", "S", "O", "N", "d", "U", "D", "Td", "Qd", "Qid", "Sd", "Spd", "Od", "Nd", "V", "Uv", "Dv", "Tv", "Qv", "Qiv", "Sv", "Spv", "Ov", "Nv", "Tg", "Utg", "Dtg", "Ttg", "Qtg", "Qitg", "Stg", "Sptg", "Otg", "Ntg" };

    void Awake()
    {
        instance = this;
    }

    public string NumberFormatChange(string num)
    {
        int dot = num.IndexOf('.');
        string whole = dot < 0 ? num : num.Substring(0, dot);
        int group = Mathf.Min(whole.Length / 3, units.Length + 2);
        if (group < 3)
        {
            return BigInteger.Parse(whole).ToString("N0", CultureInfo.InvariantCulture) + (dot < 0 ? "" : num.Substring(dot));
        }
        BigInteger thousandths = BigInteger.Parse(whole) / BigInteger.Pow(10, 3 * group - 3);
        return thousandths / 1000 + "." + (thousandths % 1000).ToString().PadLeft(3, '0') + units[group - 3];
    }
}
