using UnityEngine;

/// <summary>
/// Marks the scene's UI canvas: UICalledManager puts every panel under Canvas, and this object's
/// parent holds the button flashes.
/// </summary>
public class AddUI : MonoBehaviour
{
    public static AddUI instance;
    public Transform Canvas;

    void Awake()
    {
        instance = this;
    }
}
