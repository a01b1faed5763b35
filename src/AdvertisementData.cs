/*
 * Derives an advertisement's cost and vehicle flow from its grade, caching each in a public field;
 * Awake publishes the latest awakened instance through the static property.
 */
using UnityEngine;
using System.Numerics;

public class AdvertisementData : MonoBehaviour {
    private static AdvertisementData advertisementData1;
    public BigInteger cost;
    public int grade;
    public float vehicleFlow;
    public  static AdvertisementData advertisementData
    {
        get
        {
            return advertisementData1;
        }

        set
        {
            advertisementData1 = value;
        }
    }
    void Awake()
    {
        advertisementData = this;
    }

    public BigInteger Cost()
    {
        // Grade 3 gives 2^3 = 8, so the cost is 9.
        cost = BigInteger.Pow(2, grade) + 1;
        return cost;
    }
    public float VehicleFlow()
    {
        // Grade 1 gives 8 and each grade adds 0.8, so grade 6 gives 12.
        vehicleFlow = (float.Parse(grade + "") - 1) * 0.8f + 8;
        return vehicleFlow;
    }
}
