using System;
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// Sends the family cars. While CreatorFamily runs and the lot has a space no car has taken
/// (ParkingData.remainNum), a car arrives every 60 / LaneNum seconds (the billboard's rate) and
/// waits in the queue at the entrance (QueueList slot i holds the car with QueueOrder i + 1); the
/// head drives in and takes a free lot from ParkingNum. remainNumShow is the count shown on the
/// lot. The one SpawnPool also serves the bus, truck and VIP managers.
/// </summary>
public class FamilyManager : MonoBehaviour
{
    public static FamilyManager instance;

    public static FamilyManager Instance
    {
        get { return instance; }
    }

    public SpawnPool SpawnPool;
    public List<GameObject> FamilyList = new List<GameObject>();
    public List<Transform> QueueList = new List<Transform> { null, null, null, null };
    // Cars waiting in the queue.
    public int Queue;
    // Free lots: 1 to 48 on the ground, above 48 underground.
    public List<int> ParkingNum = new List<int>();
    public event Action UpdateParkingFamily;
    public GameObject MoveOutUnderGroundPos;
    public GameObject off_set_Pos;
    // The free-lot count shown on the lot.
    public TMPro.TextMeshPro RemainNumText;

    private bool isCreate;
    private float arriveTime;

    private void Awake()
    {
        instance = this;
        GameData.Instance.LoadFamilyParkingNum();
        ChangeRemainNum(ParkingData.parkingData.remainNumShow + "");
    }

    public void CreatorFamily()
    {
        isCreate = true;
        // A car read back from the save has lost its running leg or pending call: in the middle of
        // a drive it goes on to its next point, parked it lets its shoppers out if they were not
        // yet, and on its way out it leaves at once.
        for (int i = FamilyList.Count - 1; i >= 0; i--)
        {
            Family family = FamilyList[i].GetComponent<Family>();
            if (family.QueueOrder == -1 && family.isParking && family.isMoving)
            {
                family.RunRoad(family.RunPosGo[family.aiIndex]);
            }
            else if (family.MoveInUndergroundStatus == 4 && family.isMoveOutPark == 0 && family.Customers[0].GetComponent<Customer>().PosStatus != 1)
            {
                family.MoveOutCar();
            }
            else if (family.isMoveOutPark == 2)
            {
                family.Reset();
                family.RemoveFromList();
            }
        }
    }

    /// <summary>
    /// false holds back new cars (while the tutorial follows its first shopper); CreatorFamily or
    /// true lets them come again.
    /// </summary>
    public void ControlFirstCusmoter(bool b)
    {
        isCreate = b;
    }

    public void ChangeRemainNum(string num)
    {
        RemainNumText.text = num;
    }

    /// <summary>
    /// Every lot of the current parking grade: 6 per grade, the first grade's being lots 1-3 and
    /// 7-9.
    /// </summary>
    public void GetParkingNum()
    {
        int count = ParkingData.parkingData.ShowSpaceNum();
        ParkingNum.Clear();
        for (int i = 1; i <= count; i++)
        {
            ParkingNum.Add(count == 6 && i > 3 ? i + 3 : i);
        }
    }

    /// <summary>
    /// The lot changed (a new parking grade or market level): every car adjusts (UpdateParkingFamily),
    /// then the free lots and remainNum are counted again from the cars that keep a lot or a queue
    /// place. Cars removed later by the event give their lot back themselves.
    /// </summary>
    public void updateParking()
    {
        if (UpdateParkingFamily != null)
        {
            UpdateParkingFamily();
        }
        GetParkingNum();
        int taken = 0;
        foreach (GameObject go in FamilyList)
        {
            Family family = go.GetComponent<Family>();
            if (family.ParkingLot != -1 && family.isMoveOutPark == 0)
            {
                ParkingNum.Remove(family.ParkingLot);
                taken++;
            }
            else if (family.QueueOrder != -1)
            {
                taken++;
            }
        }
        ParkingData.parkingData.remainNum = ParkingData.parkingData.ShowSpaceNum() - taken;
    }

    /// <summary>
    /// After updateParking every car holding a lot stands in it (or gives it back later), so the
    /// shown count is the lots none of them holds.
    /// </summary>
    public void FixRemainShow()
    {
        int shown = 0;
        foreach (GameObject go in FamilyList)
        {
            Family family = go.GetComponent<Family>();
            if (family.ParkingLot != -1 && family.isMoveOutPark == 0)
            {
                shown++;
            }
        }
        ParkingData.parkingData.remainNumShow = ParkingData.parkingData.ShowSpaceNum() - shown;
        ChangeRemainNum(ParkingData.parkingData.remainNumShow + "");
    }

    /// <summary>
    /// The head of the queue drives in once its wait (UpdateTime) is over and a lot is free; the
    /// cars behind move up.
    /// </summary>
    public void UpdataQueue()
    {
        if (QueueList[0] != null && ParkingNum.Count > 0)
        {
            Family head = QueueList[0].GetComponent<Family>();
            if (head.UpdateTime <= 0)
            {
                QueueList[0] = null;
                Queue--;
                head.QueueOrder = -1;
                head.run();
            }
        }
        for (int i = 1; i < QueueList.Count; i++)
        {
            if (QueueList[i] != null && QueueList[i - 1] == null)
            {
                QueueList[i - 1] = QueueList[i];
                QueueList[i] = null;
                Family family = QueueList[i - 1].GetComponent<Family>();
                family.QueueOrder = i;
                family.UpdateTime = 2f;
                family.runToQueue();
            }
        }
    }

    /// <summary>
    /// Clears the lot for a new city: every car and its shoppers go, and the free lots are the new
    /// grade's.
    /// </summary>
    public void AllClear()
    {
        isCreate = false;
        for (int i = FamilyList.Count - 1; i >= 0; i--)
        {
            Family family = FamilyList[i].GetComponent<Family>();
            foreach (GameObject customer in family.Customers)
            {
                customer.GetComponent<Customer>().Reset();
            }
            family.Reset();
            family.RemoveFromList();
        }
        for (int i = 0; i < QueueList.Count; i++)
        {
            QueueList[i] = null;
        }
        Queue = 0;
        GetParkingNum();
    }

    /// <summary>
    /// A new car at the end of the queue; it reserves a space (remainNum).
    /// </summary>
    private bool AddFamily()
    {
        int slot = QueueList.IndexOf(null);
        if (slot < 0 || ParkingData.parkingData.remainNum <= 0)
        {
            return false;
        }
        Transform car = SpawnPool.Spawn("Family");
        Family family = car.GetComponent<Family>();
        family.isParking = true;
        family.MoveInUndergroundStatus = 0;
        family.QueueOrder = slot + 1;
        family.startMove = true;
        family.UpdateTime = 2f;
        QueueList[slot] = car;
        Queue++;
        ParkingData.parkingData.remainNum--;
        FamilyList.Add(car.gameObject);
        family.runToQueue();
        return true;
    }

    private void Update()
    {
        UpdataQueue();
        if (!isCreate)
        {
            return;
        }
        arriveTime += Time.deltaTime;
        if (arriveTime >= 60f / ParkingData.parkingData.LaneNum() && AddFamily())
        {
            arriveTime = 0;
        }
    }
}
