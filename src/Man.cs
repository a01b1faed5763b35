using UnityEngine;
 

public class Man : MonoBehaviour
{
    [HideInInspector]
    public int manType;
    [HideInInspector]
    public GameObject[] man_model_type;
    public GameObject[] model_type;
    /// <summary>
    /// Id is backed by a static field, so every Man instance reads and writes the same value.
    /// </summary>
    public static int id;
    public int Id
    {
        get
        {
            return Man.id;
        }

        set
        {
            Man.id = value;
        }
    }

    void Awake()
    {
        
    }
}
