/*
 * Holds a type number, model object arrays and an id for a character object. Awake does nothing.
 */
using UnityEngine;
 

public class Man : MonoBehaviour
{
    [HideInInspector]
    public int manType;
    [HideInInspector]
    public GameObject[] man_model_type;
    public GameObject[] model_type;
    private int id;
    public int Id
    {
        get
        {
            return this.id;
        }

        set
        {
            this.id = value;
        }
    }

    void Awake()
    {
        
    }
}
