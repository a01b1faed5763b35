using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One checkout counter, with the hired cashier CashierID. The customer in place 0 of CheckerQueue
/// pays once it stands there, taking HandleTime (shorter while FastTrackCashier is on); the others
/// wait behind it (null is a free place).
/// </summary>
public class Checker : MonoBehaviour
{
    public List<Customer> CheckerQueue = new List<Customer>(new Customer[8]);
    public int CashierID;
    // Seconds per payment at this cashier's grade (CheckerManager sets it).
    public float HandleTime;

    private float progress;
    private GameObject eff;

    /// <summary>
    /// Shows the counter's effect; Update hides it once FastTrackCashier is over.
    /// </summary>
    public void StartEff()
    {
        if (eff == null)
        {
            eff = MarketManager.Instance.EffectManager.Find("checkerEff_" + CashierID).gameObject;
        }
        eff.transform.position = QueuePos(-1);
        eff.SetActive(true);
    }

    /// <summary>
    /// Resumes a payment that had already run t seconds.
    /// </summary>
    public void ReInitQuadSlide(float t)
    {
        progress = t;
    }

    /// <summary>
    /// Where place slot of the queue is; slot -1 is the cashier.
    /// </summary>
    public Vector3 QueuePos(int slot)
    {
        GameObject[] pos = MarketManager.Instance.checkerPos;
        Vector3 at = pos != null && CashierID < pos.Length && pos[CashierID] != null ? pos[CashierID].transform.position : transform.position;
        return at + new Vector3(0, 0, -1.2f * (slot + 1));
    }

    public float PayTime()
    {
        GameData data = GameData.Instance;
        return HandleTime * (data.FastTrackCashier ? data.FastTrackCashierTime / data.NormalfastTrackCashierTime : 1f);
    }

    private void Update()
    {
        if (eff != null && eff.activeSelf && !GameData.Instance.FastTrackCashier)
        {
            eff.SetActive(false);
        }
        Customer head = CheckerQueue[0];
        if (head != null && head.Status == Customer.STATUS_CHECKERACCOUNTS)
        {
            progress += Time.deltaTime;
            head.CheckProgressTime = progress;
            if (progress >= PayTime())
            {
                progress = 0;
                CheckerQueue[0] = null;
                head.Pay();
            }
        }
        Customer.MoveUp(CheckerQueue);
    }
}
