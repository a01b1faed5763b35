using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The checkout counters: one Checker for each hired checkout cashier (GameData.CashierNum).
/// </summary>
public class CheckerManager : MonoBehaviour
{
    public static CheckerManager Instance;

    public List<GameObject> Checkers = new List<GameObject>();

    private void Awake()
    {
        Instance = this;
        while (Checkers.Count < GameData.Instance.CashierNum)
        {
            AddChecker();
        }
    }

    /// <summary>
    /// A counter for the cashier just hired.
    /// </summary>
    public void AddChecker()
    {
        GameObject go = new GameObject("Checker_" + Checkers.Count);
        go.transform.parent = transform;
        Checker checker = go.AddComponent<Checker>();
        checker.CashierID = Checkers.Count;
        checker.HandleTime = GameData.Instance.CashierHandleTime(checker.CashierID);
        Checkers.Add(go);
    }

    /// <summary>
    /// The cashier of counter slot was upgraded to grade: it pays customers faster.
    /// </summary>
    public void UpdateChecker(int slot, int grade)
    {
        Checkers[slot].GetComponent<Checker>().HandleTime = GameData.Instance.CashierHandleTime(slot);
    }

    /// <summary>
    /// How many customers wait at counter i, the one paying included.
    /// </summary>
    public int CheckerQueueNum(int i)
    {
        int num = 0;
        foreach (Customer customer in Checkers[i].GetComponent<Checker>().CheckerQueue)
        {
            if (customer != null)
            {
                num++;
            }
        }
        return num;
    }

    /// <summary>
    /// Empties every queue for a new city; the customers themselves are reset by their managers.
    /// </summary>
    public void AllClear()
    {
        foreach (GameObject go in Checkers)
        {
            Checker checker = go.GetComponent<Checker>();
            for (int i = 0; i < checker.CheckerQueue.Count; i++)
            {
                checker.CheckerQueue[i] = null;
            }
            checker.ReInitQuadSlide(0);
        }
    }
}
