/*
 * Moves one car and its shoppers through the parking lot. A space is taken from FamilyManager's
 * shared ParkingNum pool. Activation and updateParkingPos turn the space number and the current
 * grade into inbound waypoints in RunPosGo, read from named scene markers, and SetMoveOutPath
 * fills the exit waypoints in runOutPosGo. Update calls runInParking each frame, which advances
 * aiIndex whenever RunOnTheRoad reports arrival through endMove, and once the car is parked its
 * shoppers are released. Spaces 1 to 48 sit beside the lane, while higher numbers go through
 * StartToDown and WaitToDown, which hide the car. When CheckAllCustomersBack finds every shopper
 * returned, the car leaves, ReturnParkingSpace gives the space back, and the object returns to the
 * spawn pool.
 */
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

public class Family : MonoBehaviour
{
    /// <summary>
    /// Drive speed in world units per second, read through Speed by RunOnTheRoad; at 8, a 20-unit
    /// leg takes 2.5 seconds.
    /// </summary>
    private int speed = 8;
    /// <summary>
    /// Distance along z between neighbouring spaces in a row of six; Activation and
    /// updateParkingPos multiply it by the space's place in the row.
    /// </summary>
    private float packLotSpace = 2f;
    /// <summary>
    /// Sideways x distance from the lane marker to the space itself; its sign is chosen from the
    /// side and the grade.
    /// </summary>
    private float leftAndRightSpace = 2.8f;
    /// <summary>
    /// Number of shoppers the car brings; it starts at 1 and init may add one more.
    /// </summary>
    private int manNum = 1;
    [HideInInspector]
    private int parkingLot = -1;
    [HideInInspector]
    public int QueueOrder = -1;
    [HideInInspector]
    public int aiIndex = 0;
    [HideInInspector]
    public Vector3[] runPosGo = new Vector3[6];
    [HideInInspector]
    public Vector3[] runOutPosGo = new Vector3[4];
    [HideInInspector]
    public bool isParking = true;
    [HideInInspector]
    public bool isParkingInLeft = true;
    /// <summary>
    /// Phase timer of WaitToDown; while it is above zero, Update returns at once, so runInParking
    /// cannot move the car during that sequence.
    /// </summary>
    private float downWaitTime = 0f;
    /// <summary>
    /// Arrival flag. RunRoad clears it and RunOnTheRoad sets it one frame after reaching Target;
    /// runInParking only steps to the next waypoint while it is true.
    /// </summary>
    private bool endMove;
    [HideInInspector]
    public float moveInUnder = 1f;
    public SpawnPool spawnPool;
    private Vector3 target;
    /// <summary>
    /// When true, releasing the shoppers leaves remainNumShow and the displayed count unchanged.
    /// </summary>
    public bool isStop = false;
    private Transform nextPoint;
    private Animation anim;
    private GameObject nextPos;
    /// <summary>
    /// Timer shared by MoveInUndergroundParking and MoveOutUndergroundParking; each resets it to
    /// zero when its limit is reached.
    /// </summary>
    private float waitTime = 0;
    /// <summary>
    /// Percentage chance of a second shopper, compared against a roll from 0 to 99 in init.
    /// </summary>
    private float multiple;
    public GameObject[] car_model;
    [HideInInspector]
    public GameObject[] Customers;
    public GameObject Customer;
    [HideInInspector]
    public GameObject car_model_type;
    private bool isAlive = false;
    [HideInInspector]
    public bool startMove = false;
    /// <summary>
    /// Set by Activation and cleared when the car stops; UpdateParkingdEvent schedules hide for a
    /// car that still has it set.
    /// </summary>
    public bool isMoving = false;
    public float UpdateTime = 0;

    [HideInInspector]
    public int isMoveOutPark = 0;
    [HideInInspector]
    public int MoveInUndergroundStatus = 0;

    public Transform partner;

    public bool IsAlive
    {
        get
        {
            return this.isAlive;
        }
        set
        {
            this.isAlive = value;
        }
    }
    public Vector3[] RunPosGo
    {
        get
        {
            return this.runPosGo;
        }
        set
        {
            this.runPosGo = value;
        }
    }
    public int ParkingLot
    {
        get
        {
            return this.parkingLot;
        }
        set
        {
            this.parkingLot = value;
        }
    }
    private void Awake()
    {
        // The handler is attached before init runs and stays attached until OnDestroy, so a car
        // sitting inactive in the spawn pool still receives the grade event.
        FamilyManager.Instance.UpdateParkingFamily += UpdateParkingdEvent;
        init();
    }
    private void OnDestroy()
    {
        FamilyManager.Instance.UpdateParkingFamily -= UpdateParkingdEvent;
    }
    /// <summary>
    /// Cars on spaces above 48 are hidden and their shoppers placed by MoveOutCarUnderGround, with
    /// isStop set first so that call leaves remainNumShow unchanged; spaces up to 48 are left as
    /// they are.
    /// </summary>
    public void Load()
    {
        if (ParkingLot <= 48)
        {
            return;
        }
        if (MoveInUndergroundStatus == 0)
        {
            Hide();
            isStop = true;
            MoveOutCarUnderGround();
        }
        if (MoveInUndergroundStatus == 2)
        {
            car_model_type.gameObject.SetActive(false);
            bool isAllComplete = true;
            for (int i = 0; i < Customers.Length; i++)
            {
                if (Customers[i].GetComponent<Customer>().PosStatus == 0)
                {
                    isAllComplete = false;
                }
            }
            if (!isAllComplete)
            {
                Hide();
                isStop = true;
                MoveOutCarUnderGround();
            }
        }
        if (MoveInUndergroundStatus == 1)
        {
            Hide();
            isStop = true;
            MoveOutCarUnderGround();
        }
    }
    /// <summary>
    /// Builds the car: a random model from car_model is added as a child, its Animation becomes
    /// Anim, and manNum shopper instances are created as children.
    /// </summary>
    public void init()
    {
        gameObject.SetActive(true);
        // Random.Range with int bounds excludes the upper one, so any index from 0 to
        // car_model.Length - 1 can be chosen.
        var randomId = Random.Range(0, car_model.Length);
        car_model_type = Instantiate(car_model[randomId]);
        car_model_type.transform.parent = this.transform;
        Anim = car_model_type.GetComponent<Animation>();
        Vector3 pos = car_model_type.transform.position;
        car_model_type.transform.position = pos;
        // With multiple at 30, rolls 0 to 29 add a second shopper, so from a starting manNum of 1
        // at most two are created here.
        manNum += Random.Range(0, 100) < multiple ? 1 : 0;
        Customers = new GameObject[manNum];
        for (int i = 0; i < manNum; i++)
        {
            Customers[i] = Instantiate(Customer);
            Customers[i].transform.parent = this.transform;
            Vector3 customerPos = Customers[i].transform.position;
            // When called from Awake, isParkingInLeft still holds its initial true, so each
            // shopper starts 2 units back along z from the car.
            customerPos.z += isParkingInLeft ? -2 : 2;
            Customers[i].transform.position = customerPos;
            // Shoppers stay inactive until MoveOutCar or MoveOutCarUnderGround activates and
            // places them.
            Customers[i].GetComponent<Customer>().HasCar = 1;
            Customers[i].SetActive(false);
        }



    }
    /// <summary>
    /// Called as shoppers come back; the car starts leaving only when every entry in Customers
    /// reports IsReturn, so with two shoppers and one back nothing happens.
    /// </summary>
    public void CheckAllCustomersBack()
    {
        int allComplete = 0;
        for (int i = 0; i < Customers.Length; i++)
        {
            if (Customers[i].GetComponent<Customer>().IsReturn)
            {
                allComplete++;
            }
        }
        if (allComplete == Customers.Length)
        {
            StartLeftParking();
        }
    }
    /// <summary>
    /// Gives a space back: both counters rise by one, the display is refreshed, and a held space
    /// number is added back to ParkingNum. Each call adds the number again, so it must run once per
    /// held space.
    /// </summary>
    public void ReturnParkingSpace()
    {
        ParkingData.parkingData.remainNum++;
        ParkingData.parkingData.remainNumShow++;
        FamilyManager.Instance.ChangeRemainNum(ParkingData.parkingData.remainNumShow + "");
        if (ParkingLot != -1)
        {
            FamilyManager.Instance.ParkingNum.Add(ParkingLot);
        }
    }
    //激活车
    public void Activation()
    {
        // Takes a space and builds the inbound path. Sorting ParkingNum puts spaces up to 48 at
        // the front, so an index drawn below the count of those spaces picks one of them; a random
        // index over the whole pool is the fallback when no index matched. The chosen number
        // leaves the pool.
        isMoving = true;
        var index = Random.Range(0, FamilyManager.Instance.ParkingNum.Count);
        int currentGrade = ParkingData.parkingData.currentGrade;
        // Higher grades reuse the grade 9 markers.
        if (currentGrade >= 9)
        {
            currentGrade = 9;
        }
        bool isExit = false;

        FamilyManager.Instance.ParkingNum.Sort();


        List<int> list = new List<int>();
        for (int k = 0; k < FamilyManager.Instance.ParkingNum.Count; k++)
        {
            if (FamilyManager.Instance.ParkingNum[k] <= 48)
            {
                list.Add(FamilyManager.Instance.ParkingNum[k]);
            }
        }
        string log = "";
        for (int i = 0; i < FamilyManager.Instance.ParkingNum.Count; i++)
        {
            log += FamilyManager.Instance.ParkingNum[i] + ",";
        }


        // Random.Range with int bounds returns an int below list.Count - 1; it is stored as a
        // float, and the loop compares it with each index.
        float k_rand = Random.Range(0, list.Count - 1);
        for (int i = 0; i < FamilyManager.Instance.ParkingNum.Count; i++)
        {
            if (i == k_rand)
            {
                ParkingLot = FamilyManager.Instance.ParkingNum[i];
                FamilyManager.Instance.ParkingNum.RemoveAt(i);
                isExit = true;
                // Setting i to the count ends the loop after the first match.
                i = FamilyManager.Instance.ParkingNum.Count;
            }
        }
        if (!isExit)
        {
            ParkingLot = FamilyManager.Instance.ParkingNum[index];
            FamilyManager.Instance.ParkingNum.RemoveAt(index);
        }

        log = "";
        for (int i = 0; i < FamilyManager.Instance.ParkingNum.Count; i++)
        {
            log += FamilyManager.Instance.ParkingNum[i] + ",";
        }

        // Spaces above 48 use the first three lane markers and then TurnACorner/9/pos5, where
        // WaitToDown starts, whatever the grade; nothing else is computed for them.
        if (ParkingLot > 48)
        {
            Transform turnCornerTarget = transform.parent.Find("intoParkingPos/" + currentGrade + "/pos5");
            for (int i = 0; i < 4; i++)
            {
                if (i == 3)
                {
                    Transform target_ = transform.parent.Find("TurnACorner/" + 9 + "/pos" + 5);
                    RunPosGo[i] = target_.position;
                }
                else
                {
                    Transform target_ = transform.parent.Find("intoParkingPos/" + currentGrade + "/pos" + (i + 1));
                    RunPosGo[i] = target_.position;
                }

            }
            SetMoveOutPath();
            return;
        }

        Transform turnCornerTargetPos = transform.parent.Find("intoParkingPos/" + currentGrade + "/pos4");
        Transform target = transform.parent.Find("intoParkingPos/" + currentGrade + "/pos5");
        Transform target2 = transform.parent.Find("intoParkingPos/" + currentGrade + "/pos6");
        // Row of the space: spaces 1 to 12 give 1, 13 to 24 give 2, 25 to 36 give 3, 37 to 48 give
        // 4.
        var line = (ParkingLot - 1) / 12 + 1;
        // Corner marker for the row. Up to grade 3, spaces 1 to 6, 7 to 12 and 13 onward use
        // corners 1, 2 and 3; from grade 4 on, each row uses its own corner.
        if (currentGrade <= 2)
        {
            if (ParkingLot >= 13)
            {
                turnCornerTargetPos = transform.parent.Find("TurnACorner/" + currentGrade + "/pos" + 3);
            }
            else if (ParkingLot >= 7 && ParkingLot < 13)
            {
                turnCornerTargetPos = transform.parent.Find("TurnACorner/" + currentGrade + "/pos" + 2);
            }
            else
            {
                turnCornerTargetPos = transform.parent.Find("TurnACorner/" + currentGrade + "/pos" + line);
            }
        }
        else if (currentGrade == 3)
        {
            if (ParkingLot >= 13)
            {
                turnCornerTargetPos = transform.parent.Find("TurnACorner/" + currentGrade + "/pos" + 3);
            }
            else if (ParkingLot >= 7 && ParkingLot < 13)
            {
                turnCornerTargetPos = transform.parent.Find("TurnACorner/" + currentGrade + "/pos" + 2);
            }
            else
            {
                turnCornerTargetPos = transform.parent.Find("TurnACorner/" + currentGrade + "/pos" + 1);
            }
        }
        else
        {
            turnCornerTargetPos = transform.parent.Find("TurnACorner/" + currentGrade + "/pos" + line);
        }
        // This moves the scene's pos5 marker itself rather than a copy, and pos6 is moved further
        // down; the loop then reads both back into RunPosGo[4] and RunPosGo[5].
        target.position = turnCornerTargetPos.position;
        Vector3 pos = target.transform.position;
        if (ParkingLot - 1 > line * 12)
        {
            pos.z -= 1 + (ParkingLot - line * 12) % 6 * packLotSpace + (((ParkingLot - line * 12) % 6 == 0) ? 6 * packLotSpace : 0);
        }
        else
        {
            // Depth into the row from the corner: 1 plus the place in the row of six times
            // packLotSpace, with remainder 0 counted as the sixth place. Space 8 has remainder 2,
            // so z drops by 1 + 2 × 2 = 5; space 6 has remainder 0, so z drops by 1 + 12 = 13.
            pos.z -= 1 + ParkingLot % 6 * packLotSpace + ((ParkingLot % 6 == 0) ? 6 * packLotSpace : 0);
        }


        target.transform.position = pos;

        Vector3 pos2 = target.transform.position;
        // Space 8 gives (7 % 12) / 6 = 1, so it is on the left; space 13 gives 0.
        isParkingInLeft = ((ParkingLot - 1) % 12) / 6 > 0;

        // The last waypoint sits 2.8 units to one side of the lane. The sign is flipped for spaces
        // 1 to 12 below grade 3 and spaces 1 to 6 at grade 3, and FixRotation and updateParkingPos
        // turn the car to match.
        if (currentGrade < 3 && ParkingLot < 13)
        {
            pos2.x += isParkingInLeft ? leftAndRightSpace : -leftAndRightSpace;
        }
        else if (currentGrade == 3 && ParkingLot < 13)
        {
            if (ParkingLot < 7)
            {
                pos2.x += isParkingInLeft ? leftAndRightSpace : -leftAndRightSpace;
            }
            else
            {
                pos2.x += isParkingInLeft ? -leftAndRightSpace : leftAndRightSpace;
            }
        }
        else
        {
            pos2.x += isParkingInLeft ? -leftAndRightSpace : leftAndRightSpace;
        }
        target2.transform.position = pos2;
        Vector3 pos3 = target2.transform.position;
        target2.transform.position = pos3;




        // Fills all six inbound waypoints: index 3 is the row's corner, chosen as above, and the
        // others are lane markers pos1 to pos6, where pos5 and pos6 already carry the moved
        // positions.
        for (int i = 0; i < 6; i++)
        {
            Transform target_;
            if (i == 3)
            {

                if (currentGrade <= 2)
                {
                    if (ParkingLot < 7)
                    {
                        target_ = transform.parent.Find("TurnACorner/" + currentGrade + "/pos" + 1);
                    }
                    else if (ParkingLot < 13)
                    {
                        target_ = transform.parent.Find("TurnACorner/" + currentGrade + "/pos" + 2);
                    }
                    else
                    {
                        target_ = transform.parent.Find("TurnACorner/" + currentGrade + "/pos" + line);
                    }
                }
                else if (currentGrade == 3)
                {
                    if (ParkingLot < 7)
                    {
                        target_ = transform.parent.Find("TurnACorner/" + currentGrade + "/pos" + 1);
                    }
                    else if (ParkingLot < 13)
                    {
                        target_ = transform.parent.Find("TurnACorner/" + currentGrade + "/pos" + 2);
                    }
                    else
                    {
                        target_ = transform.parent.Find("TurnACorner/" + currentGrade + "/pos" + 3);
                    }
                }
                else
                {
                    target_ = transform.parent.Find("TurnACorner/" + currentGrade + "/pos" + line);
                }
            }
            else
            {
                target_ = transform.parent.Find("intoParkingPos/" + currentGrade + "/pos" + (i + 1));
            }
            RunPosGo[i] = target_.position;
        }
        SetMoveOutPath();
    }
    /// <summary>
    /// Builds the exit path in runOutPosGo[0] to [2] from the MoveOutOnTheGroundPos markers. At
    /// grade 3, spaces 1 to 6, 7 to 12 and the rest use branches 1, 2 and 3. Below grade 3, spaces
    /// above 6 use branch 1 and the rest use branch 2. From grade 4 on there is a single path.
    /// </summary>
    public void SetMoveOutPath()
    {
        int currentGrade = ParkingData.parkingData.currentGrade;
        if (currentGrade >= 9)
        {
            currentGrade = 9;
        }
        Vector3 target_ = new Vector3();
        if (currentGrade == 3)
        {
            target_ = transform.parent.Find("MoveOutOnTheGroundPos/" + currentGrade + "/" + (ParkingLot <= 6 ? 1 : (ParkingLot <= 12 ? 2 : 3)) + "/pos1").position;
            // The first exit point keeps the car's x at the time of the call, so the first leg
            // changes only y and z.
            target_.x = transform.position.x;
        }
        else if (currentGrade < 3)
        {
            target_ = transform.parent.Find("MoveOutOnTheGroundPos/" + currentGrade + "/" + (ParkingLot > 6 ? 1 : 2) + "/pos1").position;
            target_.x = transform.position.x;
        }
        else
        {
            target_ = transform.parent.Find("MoveOutOnTheGroundPos/" + currentGrade + "/" + "pos1").position;
            target_.x = transform.position.x;
        }

        runOutPosGo[0] = target_;
        if (currentGrade == 3)
        {
            for (int i = 1; i < 3; i++)
            {
                runOutPosGo[i] = transform.parent.Find("MoveOutOnTheGroundPos/" + currentGrade + "/" + (ParkingLot <= 6 ? 1 : (ParkingLot <= 12 ? 2 : 3)) + "/pos" + (i + 1)).position;
            }
        }
        else if (currentGrade < 3)
        {
            if (ParkingLot < 7)
            {
                for (int i = 1; i < 3; i++)
                {
                    runOutPosGo[i] = transform.parent.Find("MoveOutOnTheGroundPos/" + currentGrade + "/" + 2 + "/pos" + (i + 1)).position;
                }
            }
            else
            {
                for (int i = 1; i < 3; i++)
                {
                    runOutPosGo[i] = transform.parent.Find("MoveOutOnTheGroundPos/" + currentGrade + "/" + 1 + "/pos" + (i + 1)).position;
                }
            }
        }
        else
        {
            for (int i = 1; i < 3; i++)
            {
                runOutPosGo[i] = transform.parent.Find("MoveOutOnTheGroundPos/" + currentGrade + "/" + "pos" + (i + 1)).position;
            }
        }

    }
    /// <summary>
    /// Drives forward at 3 units per second and, after 2 seconds accumulated in waitTime, hides the
    /// model through Hide.
    /// </summary>
    public void MoveInUndergroundParking()
    {
        transform.Translate(Vector3.forward * Time.deltaTime * 3f, Space.Self);
        waitTime += Time.deltaTime;
        if (waitTime >= 2)
        {
            waitTime = 0;
            Hide();
        }
    }
    /// <summary>
    /// Hides the model while leaving the object active, and records state 2, which the leaving and
    /// restore paths test for.
    /// </summary>
    public void Hide()
    {
        car_model_type.gameObject.SetActive(false);
        MoveInUndergroundStatus = 2;
    }
    /// <summary>
    /// Places the car at FamilyManager's MoveOutUnderGroundPos and tilts it by -23 degrees about x;
    /// MoveOutAni applies +23 to level it again.
    /// </summary>
    public void InitMoveOutFromUnderGround()
    {

        transform.position = FamilyManager.Instance.MoveOutUnderGroundPos.transform.position;
        transform.rotation = FamilyManager.Instance.MoveOutUnderGroundPos.transform.rotation;
        transform.Rotate(new Vector3(-23, 0, 0));
    }
    /// <summary>
    /// Called each frame by Update while isMoveOutPark is 1. A hidden car in state 2 is shown and
    /// drives forward at 3 units per second, while a car parked beside the lane in state 4 reverses
    /// at 2.2. After 1.2 seconds, about 3.6 or 2.64 units, the space is returned and isMoveOutPark
    /// becomes 2, which stops Update from calling this again.
    /// </summary>
    public void MoveOutUndergroundParking()
    {
        Anim.Play();
        if (MoveInUndergroundStatus == 2)
        {

            car_model_type.gameObject.SetActive(true);
            transform.Translate(Vector3.forward * Time.deltaTime * 3f, Space.Self);
        }
        else if (MoveInUndergroundStatus == 4)
        {
            transform.Translate(Vector3.back * Time.deltaTime * 2.2f, Space.Self);
        }
        waitTime += Time.deltaTime;
        if (waitTime >= 1.2f)
        {
            waitTime = 0;
            isMoveOutPark = 2;
            ReturnParkingSpace();
            // A hidden car moves straight to the last exit point; a lane car rebuilds the exit
            // path from where it has reversed to and starts the first leg, which runInParking
            // continues.
            if (MoveInUndergroundStatus == 2)
            {
                StartCoroutine(MoveOutAni());
            }
            else
            {
                SetMoveOutPath();
                RunRoad(runOutPosGo[0]);
            }


        }
    }
    /// <summary>
    /// Levels the car and moves it to runOutPosGo[2] at 10 units per second, passing over the first
    /// two exit points, then drives away through OutStreet.
    /// </summary>
    IEnumerator MoveOutAni()
    {
        transform.Rotate(new Vector3(23, 0, 0));
        while (transform.position != runOutPosGo[2])
        {
            transform.position = Vector3.MoveTowards(transform.position, runOutPosGo[2], Time.deltaTime * 10f);
            yield return 0;
        }
        yield return 0;
        StartCoroutine(OutStreet());

    }
    /// <summary>
    /// Switches the car to leaving. aiIndex restarts at 0 for runOutPosGo, each shopper is reset,
    /// and a hidden car is first placed at MoveOutUnderGroundPos; Update then drives
    /// MoveOutUndergroundParking.
    /// </summary>
    public void StartLeftParking()
    {
        isMoveOutPark = 1;
        aiIndex = 0;
        for (int i = 0; i < Customers.Length; i++)
        {
            Customers[i].GetComponent<Customer>().Reset();
        }
        if (MoveInUndergroundStatus == 2)
        {
            InitMoveOutFromUnderGround();
        }
    }

    /// <summary>
    /// Per-frame driver: cars that are not queued step through runInParking, and a car with
    /// isMoveOutPark at 1 runs MoveOutUndergroundParking.
    /// </summary>
    private void Update()
    {
        // WaitToDown controls the car while its phase timer is positive.
        if (downWaitTime > 0)
        {
            return;
        }
        if (UpdateTime > 0)
        {
            UpdateTime -= Time.deltaTime;
            if (UpdateTime <= 0)
            {
                UpdateTime = 0;
            }
        }
        if (QueueOrder == -1)
        {

            runInParking();
        }
        if (isMoveOutPark == 1)
        {
            MoveOutUndergroundParking();
        }
    }
    /// <summary>
    /// Returns the car to its unused state before it goes back to the pool: it holds no space, is
    /// not queued and has fresh waypoint arrays. CancelInvoke and StopAllCoroutines drop any
    /// scheduled MoveOutCar, StartToDown or hide and any leg in progress. The object is deactivated
    /// last.
    /// </summary>
    public void Reset()
    {

        isMoving = false;
        isParking = false;
        isStop = false;
        UpdateTime = 0;
        waitTime = 0;
        isMoveOutPark = 0;
        ParkingLot = -1;
        downWaitTime = 0;
        if (NextPoint != null)
        {
            NextPoint.gameObject.SetActive(false);
        }
        QueueOrder = -1;
        startMove = false;
        aiIndex = 0;
        RunPosGo = null;
        RunPosGo = new Vector3[6];
        runOutPosGo = null;
        runOutPosGo = new Vector3[4];
        CancelInvoke();
        StopAllCoroutines();
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Takes the car out of FamilyManager's FamilyList and despawns it through the SpawnPool only
    /// while that pool still counts it as spawned, so a repeated call does not despawn it again.
    /// </summary>
    public void RemoveFromList()
    {
        FamilyManager.Instance.FamilyList.Remove(gameObject);
        if (FamilyManager.instance.SpawnPool.IsSpawned(transform))
        {
            FamilyManager.instance.SpawnPool.Despawn(transform);
        }

    }
    public Transform Partner
    {
        get
        {
            return this.partner;
        }
        set
        {
            this.partner = value;
        }
    }
    public Transform NextPoint
    {
        get
        {

            return this.nextPoint;
        }
        set
        {

            this.nextPoint = value;
        }
    }
    public Animation Anim
    {
        get
        {
            return this.anim;
        }
        set
        {
            this.anim = value;
        }
    }
    /// <summary>
    /// Recomputes the inbound waypoints for the current grade as Activation does, but writes them
    /// only into RunPosGo, then moves the car straight onto its space, turned to face it. Active
    /// shoppers move with it, and the exit path is rebuilt.
    /// </summary>
    public void updateParkingPos()
    {
        int currentGrade = ParkingData.parkingData.currentGrade;
        if (currentGrade >= 9)
        {
            currentGrade = 9;
        }
        // For spaces above 48, RunPosGo[0] to [4] are reset to lane markers, with index 3 at
        // TurnACorner/9/pos5, and the car itself is not moved.
        if (ParkingLot > 48)
        {
            Transform turnCornerTarget = transform.parent.Find("intoParkingPos/" + currentGrade + "/pos5");
            for (int i = 0; i < 5; i++)
            {
                Transform target;
                if (i == 3)
                {
                    target = transform.parent.Find("TurnACorner/" + 9 + "/pos" + 5);
                }
                else
                {
                    target = transform.parent.Find("intoParkingPos/" + currentGrade + "/pos" + (i + 1));
                }
                RunPosGo[i] = target.position;
            }
            SetMoveOutPath();
            return;
        }

        Vector3 turnCornerTargetPos = transform.parent.Find("intoParkingPos/" + currentGrade + "/pos4").position;
        Vector3 next = RunPosGo[4];
        Vector3 next2 = RunPosGo[5];
        var line = (ParkingLot - 1) / 12 + 1;
        if (currentGrade <= 3)
        {
            if (ParkingLot >= 13)
            {
                turnCornerTargetPos = transform.parent.Find("TurnACorner/" + currentGrade + "/pos" + 3).position;
            }
            else if (ParkingLot >= 7 && ParkingLot < 13)
            {
                turnCornerTargetPos = transform.parent.Find("TurnACorner/" + currentGrade + "/pos" + 2).position;
            }
            else
            {
                turnCornerTargetPos = transform.parent.Find("TurnACorner/" + currentGrade + "/pos" + line).position;
            }
        }
        else
        {
            turnCornerTargetPos = transform.parent.Find("TurnACorner/" + currentGrade + "/pos" + line).position;
        }


        next = turnCornerTargetPos;
        Vector3 turnTarget = next;
        // Same depth along the row as in Activation: space 8 lands 5 units below the corner in z.
        if (ParkingLot - 1 > line * 12)
        {
            turnTarget.z -= 1 + (ParkingLot - line * 12) % 6 * packLotSpace + (((ParkingLot - line * 12) % 6 == 0) ? 6 * packLotSpace : 0);
        }
        else
        {
            turnTarget.z -= 1 + ParkingLot % 6 * packLotSpace + ((ParkingLot % 6 == 0) ? 6 * packLotSpace : 0);
        }

        next = turnTarget;

        Vector3 pos = next;
        if (currentGrade < 3 && ParkingLot < 13)
        {
            pos.x += ((ParkingLot - 1) % 12) / 6 > 0 ? leftAndRightSpace : -leftAndRightSpace;
        }
        else if (currentGrade == 3 && ParkingLot < 13)
        {
            if (ParkingLot < 7)
            {
                pos.x += ((ParkingLot - 1) % 12) / 6 > 0 ? leftAndRightSpace : -leftAndRightSpace;
            }
            else
            {
                pos.x += ((ParkingLot - 1) % 12) / 6 > 0 ? -leftAndRightSpace : leftAndRightSpace;
            }
        }
        else
        {
            pos.x += ((ParkingLot - 1) % 12) / 6 > 0 ? -leftAndRightSpace : leftAndRightSpace;
        }
        next2 = pos;
        // Stops any leg still in progress, so it cannot pull the car off the space after the move
        // below.
        StopCoroutine("RunOnTheRoad");
        RunPosGo[3] = turnCornerTargetPos;
        RunPosGo[4] = next;
        RunPosGo[5] = next2;
        // Quaternion.Lerp clamps its factor to 1, so this sets the target rotation outright before
        // the rules below replace it.
        transform.rotation = isParkingInLeft ? Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(0, -90, 0)), 10f) : Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(0, 90, 0)), 10f);
        transform.position = RunPosGo[5];
        // Facing is reversed for the first twelve spaces of grades below 3 and the first six of
        // grade 3, matching the x offset chosen above.
        if ((currentGrade < 3 && ParkingLot < 13) || (currentGrade == 3 && ParkingLot < 7))
        {
            if (!isParkingInLeft)
            {
                transform.rotation = Quaternion.Euler(new Vector3(0, -90, 0));
            }
            else
            {
                transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
            }
        }
        else
        {
            if (isParkingInLeft)
            {
                transform.rotation = Quaternion.Euler(new Vector3(0, -90, 0));
            }
            else
            {
                transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
            }
        }

        // Only shoppers already out of the car are moved, to 2 units beside it along x.
        for (int i = 0; i < Customers.Length; i++)
        {
            Vector3 pos_ = transform.position;
            pos_.x += isParkingInLeft ? 2 : -2;
            if (Customers[i].GetComponent<Customer>().gameObject.activeInHierarchy)
            {
                Customers[i].GetComponent<Customer>().UpdateParking(pos_);
            }
        }
        SetMoveOutPath();
    }
    public void resumePlay()
    {
        Anim.Play();
    }

    /// <summary>
    /// Turns the car to yaw -90 and moves its local position at 10 units per second toward a target
    /// 60 units lower in x than its starting position, then resets the car and returns it to the
    /// pool.
    /// </summary>
    IEnumerator OutStreet()
    {
        Vector3 target = transform.position;
        target.x -= 60;
        transform.rotation = Quaternion.Euler(new Vector3(0, -90, 0));
        while (transform.localPosition != target)
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, target, 10 * Time.deltaTime);
            yield return 0;
        }
        yield return 0;
        Reset();
        RemoveFromList();
    }
    /// <summary>
    /// Steps the car on to the next waypoint each time endMove reports an arrival. While leaving,
    /// it walks runOutPosGo[1] and [2] and then starts OutStreet. While arriving, it walks RunPosGo
    /// and stops at the last index, 5 for spaces up to 48 and 4 for the rest.
    /// </summary>
    public void runInParking()
    {

        if (isMoveOutPark > 0)
        {
            if (isMoveOutPark == 2 && endMove == true)
            {
                StopAllCoroutines();
                // aiIndex 3 means OutStreet has already started.
                if (aiIndex == 3)
                {
                    return;
                }
                aiIndex++;
                if (aiIndex == 1)
                {
                    RunRoad(runOutPosGo[aiIndex]);
                }
                else
                {
                    if (aiIndex < 3)
                    {
                        RunRoad(runOutPosGo[aiIndex]);
                    }
                    else
                    {
                        endMove = false;
                        StartCoroutine(OutStreet());
                    }

                }
            }

            return;
        }
        if (isParking)
        {
            // FixPath sets aiIndex to 4 without setting endMove, so this check, which does not
            // wait for endMove, starts StartToDown.
            if (ParkingLot > 48 && aiIndex == 4)
            {
                isParking = false;
                Anim.Stop();
                isMoving = false;
                StartToDown();
            }
        }

        if (isParking && endMove)
        {
            // Last waypoint reached: the car stops. Spaces above 48 start StartToDown after 0.3 s,
            // and spaces up to 48 record state 4 and release the shoppers 1 second later.
            if ((ParkingLot <= 48 && aiIndex == 5) || (ParkingLot > 48 && aiIndex == 4))
            {

                isParking = false;
                Anim.Stop();
                isMoving = false;

                if (ParkingLot > 48)
                {
                    Invoke("StartToDown", 0.3f);
                    return;
                }
                MoveInUndergroundStatus = 4;
                Invoke("MoveOutCar", 1f);
                return;
            }
            aiIndex++;
            // Below grade 4, spaces 1 to 6 go from the first lane marker straight to RunPosGo[4],
            // leaving out RunPosGo[2] and the corner.
            if (ParkingData.parkingData.currentGrade < 4 && ParkingLot < 7)
            {
                if (aiIndex == 2)
                {
                    aiIndex = 4;
                }
            }
            // The last leg is started 0.05 s later by holdSecondtoStop, together with FixRotation.
            if (ParkingLot <= 48 && aiIndex == 5)
            {
                Invoke("holdSecondtoStop", 0.05f);
                return;
            }
            // For spaces above 48, the leg to the corner is driven by FixPath instead of RunRoad.
            if (ParkingLot > 48 && aiIndex == 3)
            {

                endMove = false;
                StartCoroutine("FixPath");
                return;
            }
            RunRoad(RunPosGo[aiIndex]);

        }


    }
    /// <summary>
    /// Moves to RunPosGo[aiIndex], the TurnACorner/9/pos5 point, at 7 units per second while easing
    /// toward yaw -90, then sets aiIndex to 4 for runInParking.
    /// </summary>
    IEnumerator FixPath()
    {
        Vector3 target = RunPosGo[aiIndex];
        Quaternion targetR = Quaternion.Euler(new Vector3(0, -90, 0));
        while (transform.position != target)
        {
            transform.position = Vector3.MoveTowards(transform.position, target, Time.deltaTime * 7f);
            transform.rotation = Quaternion.Lerp(transform.rotation, targetR, Time.deltaTime * 8f);
            yield return 0;
        }
        yield return 0;
        aiIndex = 4;

    }
    /// <summary>
    /// StopAllCoroutines runs first, so no RunOnTheRoad or FixPath leg keeps moving the car during
    /// WaitToDown.
    /// </summary>
    public void StartToDown()
    {
        StopAllCoroutines();
        StartCoroutine(WaitToDown());
    }
    /// <summary>
    /// Three timed phases. For half a second the car is snapped to TurnACorner/9/pos5 and turned to
    /// that marker's rotation; for another half second it moves toward pos6 at 5 units per second.
    /// Then, in state 1, it drives forward at 3 units per second for 2 seconds while pitching
    /// toward (80, -180, 0). Finally it is hidden and its shoppers are placed by
    /// MoveOutCarUnderGround.
    /// </summary>
    IEnumerator WaitToDown()
    {
        transform.position = transform.parent.Find("TurnACorner/" + 9 + "/pos" + 5).gameObject.transform.position;
        Quaternion targetR = transform.parent.Find("TurnACorner/" + 9 + "/pos" + 5).gameObject.transform.rotation;
        downWaitTime = 0;
        while (downWaitTime < 0.5f)
        {
            downWaitTime += Time.deltaTime;
            transform.rotation = Quaternion.Lerp(transform.rotation, targetR, Time.deltaTime * 5f);
            yield return 0;
        }

        Vector3 target = transform.parent.Find("TurnACorner/" + 9 + "/pos" + 6).gameObject.transform.position;
        targetR = transform.parent.Find("TurnACorner/" + 9 + "/pos" + 6).gameObject.transform.rotation;
        downWaitTime = 0;
        while (downWaitTime < 0.5f)
        {
            downWaitTime += Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, target, Time.deltaTime * 5f);
            transform.rotation = Quaternion.Lerp(transform.rotation, targetR, Time.deltaTime * 5f);
            yield return 0;
        }
        downWaitTime = 0;
        yield return 0;
        var tarQua = Quaternion.Euler(new Vector3(80, -180, 0));
        MoveInUndergroundStatus = 1;
        while (downWaitTime < 2)
        {
            downWaitTime += Time.deltaTime;
            transform.Translate(Vector3.forward * Time.deltaTime * 3f, Space.Self);
            transform.rotation = Quaternion.Lerp(transform.rotation, tarQua, Time.deltaTime * 1f);
            yield return 0;
        }
        downWaitTime = 0;
        Hide();
        MoveOutCarUnderGround();
    }
    /// <summary>
    /// Releases the shoppers of a car parked beside the lane. Each is activated and given the space
    /// number, a Target spawned from the pool as its NextPoint, and this car as CursFamily. Unless
    /// isStop is set, the shown free-space count drops by one.
    /// </summary>
    public void MoveOutCar()
    {
        for (int i = 0; i < Customers.Length; i++)
        {
            Customers[i].SetActive(true);
            Customers[i].GetComponent<Customer>().ParkingLot = ParkingLot;
            spawnPool = FamilyManager.Instance.SpawnPool;
            Transform target = spawnPool.Spawn("Target");
            Customers[i].GetComponent<Customer>().NextPoint = target;
            Customers[i].GetComponent<Customer>().Show();
            Customers[i].GetComponent<Customer>().InitShopOrder();
            Customers[i].GetComponent<Customer>().CursFamily = this;
        }
        if (!isStop)
        {
            ParkingData.parkingData.remainNumShow--;
            FamilyManager.Instance.ChangeRemainNum(ParkingData.parkingData.remainNumShow + "");
        }
        // When Teach reports status 2, the first shopper is handed to AndroidTouch,
        // FamilyManager.ControlFirstCusmoter is called with false, and Teach moves to status (2,
        // 1) after 1 second.
        if (Teach.Instance.CurTeachStatus == 2)
        {
            Invoke("FirstCustomerMoveOut", 1);
            AndroidTouch.Instance.SetTransform(Customers[0].transform);
            FamilyManager.Instance.ControlFirstCusmoter(false);

        }
    }
    public void FirstCustomerMoveOut()
    {
        Teach.Instance.SetStatus(2, 1);
    }
    /// <summary>
    /// Works like MoveOutCar, but each shopper is stopped with SetMove and placed, unrotated, at a
    /// MarketManager.PedestrianCrossing point instead of at the car.
    /// </summary>
    public void MoveOutCarUnderGround()
    {

        for (int i = 0; i < Customers.Length; i++)
        {
            Customers[i].SetActive(true);
            Customer customer = Customers[i].GetComponent<Customer>();
            customer.ParkingLot = ParkingLot;
            spawnPool = FamilyManager.Instance.SpawnPool;
            Transform target = spawnPool.Spawn("Target");
            customer.NextPoint = target;
            // Crossing index: 0 for spaces above 48, otherwise three per row of six; space 8 gives
            // (7 / 6) × 3 = 3 and space 13 gives 6.
            Vector3 pos = MarketManager.Instance.PedestrianCrossing(parkingLot > 48 ? 0 : (ParkingLot - 1) / 6 * 3, (parkingLot > 48)).transform.position;
            customer.SetMove(false, Vector3.zero);
            customer.transform.position = pos;
            customer.transform.rotation = Quaternion.identity;
            customer.Show();
            customer.InitShopOrder();
            customer.CursFamily = this;
        }
        if (!isStop)
        {
            ParkingData.parkingData.remainNumShow--;
            FamilyManager.Instance.ChangeRemainNum(ParkingData.parkingData.remainNumShow + "");
        }

    }
    /// <summary>
    /// Drives the last leg to the space while FixRotation turns the car to face it.
    /// </summary>
    public void holdSecondtoStop()
    {
        RunRoad(RunPosGo[aiIndex]);
        StartCoroutine("FixRotation");
    }
    /// <summary>
    /// Turns toward the space at 3.5 times per second until the target rotation is matched. The
    /// spaces whose x offset is reversed in Activation face the other way. The angle is compared,
    /// as a turn may end on the negated quaternion of the same rotation.
    /// </summary>
    public IEnumerator FixRotation()
    {
        int grade = ParkingData.parkingData.currentGrade;
        bool reversed = (grade < 3 && ParkingLot < 13) || (grade == 3 && ParkingLot < 7);
        Quaternion tarQua = isParkingInLeft != reversed ? Quaternion.Euler(new Vector3(0, -90, 0)) : Quaternion.Euler(new Vector3(0, 90, 0));
        while (Quaternion.Angle(transform.rotation, tarQua) > 0)
        {
            int currentGrade = ParkingData.parkingData.currentGrade;
            if (currentGrade < 3 && ParkingLot < 13)
            {
                transform.rotation = !isParkingInLeft ? Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(0, -90, 0)), Time.deltaTime * 3.5f) : Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(0, 90, 0)), Time.deltaTime * 3.5f);
            }
            else if (currentGrade == 3 && ParkingLot < 13)
            {
                if (ParkingLot < 7)
                {
                    transform.rotation = !isParkingInLeft ? Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(0, -90, 0)), Time.deltaTime * 3.5f) : Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(0, 90, 0)), Time.deltaTime * 3.5f);
                }
                else
                {
                    transform.rotation = isParkingInLeft ? Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(0, -90, 0)), Time.deltaTime * 3.5f) : Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(0, 90, 0)), Time.deltaTime * 3.5f);
                }
            }
            else
            {
                transform.rotation = isParkingInLeft ? Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(0, -90, 0)), Time.deltaTime * 3.5f) : Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(0, 90, 0)), Time.deltaTime * 3.5f);
            }


            yield return 0;
        }
        yield return 0;
    }
    /// <summary>
    /// Entry point for a car that should park: Activation takes a space and builds the path, and
    /// the first leg to RunPosGo[0] starts.
    /// </summary>
    public void run()
    {
        if (!isParking)
        {
            return;
        }
        Activation();
        RunRoad(RunPosGo[0]);
        // With aiIndex at 1, the first arrival advances it to 2, so the next leg goes to
        // RunPosGo[2].
        aiIndex = 1;
    }
    /// <summary>
    /// Runs for every car when the lot is upgraded. isStop stops the shopper release from counting
    /// the space a second time. Cars already following the road are parked at once, and cars that
    /// are leaving are removed. A car still moving toward its space has its space returned and is
    /// removed 0.2 s later. A car holding no space (queued, or back in the pool) is not marked.
    /// </summary>
    public void UpdateParkingdEvent()
    {

        isStop = ParkingLot != -1;
        // A car that is not queued is stopped where it is: spaces above 48 start StartToDown after
        // 0.3 s, and other cars face their side, record state 4 and release their shoppers after 1
        // second.
        if (MoveInUndergroundStatus == 0)
        {
            if (QueueOrder == -1)
            {
                isParking = false;
                Anim.Stop();
                isMoving = false;
                if (ParkingLot > 48)
                {
                    Invoke("StartToDown", 0.3f);
                }
                else
                {
                    if (isParkingInLeft)
                    {
                        transform.rotation = Quaternion.Euler(0, -90, 0);
                    }
                    else
                    {
                        transform.rotation = Quaternion.Euler(0, 90, 0);
                    }
                    MoveInUndergroundStatus = 4;
                    Invoke("MoveOutCar", 1f);
                }
            }

        }


        // Every car that is no longer heading in has its waypoints and position recomputed for the
        // new layout.
        if (!isParking)
        {
            updateParkingPos();
        }
        if (NextPoint != null)
        {
            // A car whose marker sits at its space is turned to face it by the same rule as
            // updateParkingPos, and its isStop is cleared.
            if (NextPoint.position == RunPosGo[5])
            {
                isStop = false;
                int currentGrade = ParkingData.parkingData.currentGrade;
                if ((currentGrade < 3 && ParkingLot < 13) || (currentGrade == 3 && ParkingLot < 7))
                {
                    if (!isParkingInLeft)
                    {
                        transform.rotation = Quaternion.Euler(0, -90, 0);
                    }
                    else
                    {
                        transform.rotation = Quaternion.Euler(0, 90, 0);
                    }
                }
                else
                {
                    if (isParkingInLeft)
                    {
                        transform.rotation = Quaternion.Euler(0, -90, 0);
                    }
                    else
                    {
                        transform.rotation = Quaternion.Euler(0, 90, 0);
                    }
                }
            }
        }
        // Queued cars jump to their waiting slot in the new layout.
        if (QueueOrder != -1)
        {

            updateQueue();
        }
        // A leaving car is removed. Its space is returned first only if MoveOutUndergroundParking
        // has not already returned it, which that method does when it sets isMoveOutPark to 2.
        if (isMoveOutPark > 0)
        {
            if (isMoveOutPark < 2)
            {
                ReturnParkingSpace();
            }
            Reset();
            RemoveFromList();

        }
        if (isMoving)
        {

            Invoke("hide", 0.2f);
        }
    }
    /// <summary>
    /// Returns the space, resets the car and returns it to the pool, then logs ShowSpaceNum, the
    /// pool size, both remaining counters and the pool's contents.
    /// </summary>
    public void hide()
    {
        ReturnParkingSpace();
        Reset();
        RemoveFromList();
        string log = "";
        for (int i = 0; i < FamilyManager.Instance.ParkingNum.Count; i++)
        {
            log += FamilyManager.Instance.ParkingNum[i] + ",";
        }
        Debug.Log("==========总车位:" + ParkingData.parkingData.ShowSpaceNum() + " 剩余总车位:" + FamilyManager.Instance.ParkingNum.Count + " 显示的车位:" + ParkingData.parkingData.remainNumShow + " 暗扣的车位:" + ParkingData.parkingData.remainNum + " /n升级后的parkingnum:" + log);
    }
    /// <summary>
    /// Sends a queued car toward waitingPos marker QueueOrder for the current grade, capped at 9;
    /// when startMove is set, the car is first placed at the off_set_Pos marker.
    /// </summary>
    public void runToQueue()
    {
        if (startMove)
        {
            Vector3 pos = FamilyManager.Instance.off_set_Pos.transform.position;
            transform.position = pos;
            transform.rotation = FamilyManager.Instance.off_set_Pos.transform.rotation;

            startMove = false;
        }
        nextPos = transform.parent.Find("waitingPos/" + (ParkingData.parkingData.currentGrade > 9 ? 9 : ParkingData.parkingData.currentGrade) + "/pos" + QueueOrder).gameObject;

        RunRoad(nextPos.transform.position);
    }
    /// <summary>
    /// Starts one leg toward next and restarts any leg already in progress. StopCoroutine with a
    /// string only stops coroutines started with the string form, so both calls use the name.
    /// </summary>
    public void RunRoad(Vector3 next)
    {
        this.endMove = false;
        this.Target = next;
        StopCoroutine("RunOnTheRoad");
        StartCoroutine("RunOnTheRoad");
    }
    /// <summary>
    /// Each frame moves at most Speed × deltaTime, so MoveTowards lands exactly on Target and the
    /// loop ends.
    /// </summary>
    public IEnumerator RunOnTheRoad()
    {

        while (transform.position != Target)
        {
            transform.position = Vector3.MoveTowards(transform.position, Target, Time.deltaTime * Speed);
            GameData.Instance.Init_LookAtRotate(transform, Target);
            GameData.Instance.Rotate_Func(transform);
            yield return 0;
        }
        // endMove is set one frame after arrival, and runInParking reacts to it on a later Update.
        yield return 0;
        endMove = true;
    }
    /// <summary>
    /// Snaps a queued car onto waitingPos marker QueueOrder for the current grade, capped at 9.
    /// </summary>
    public void updateQueue()
    {
        int currentGrade = ParkingData.parkingData.currentGrade;
        if (currentGrade >= 9)
        {
            currentGrade = 9;
        }
        transform.position = transform.parent.Find("waitingPos/" + currentGrade + "/pos" + QueueOrder).position;
    }
    public Vector3 Target
    {
        get
        {
            return this.target;
        }
        set
        {
            this.target = value;
        }
    }
    public int Speed
    {
        get
        {
            return this.speed;
        }
        set
        {
            this.speed = value;
        }
    }
}
