// Stands in for A* Pathfinding Project's AstarPath (the scene's pathfinding object). There is no
// graph here: every path is the straight line from start to end (see Seeker).
using UnityEngine;

public class AstarPath : MonoBehaviour
{
    public static AstarPath active;

    void Awake() { active = this; }

    // Rebuilds the graphs after the level changed; with straight-line paths there is none to rebuild.
    public void Scan() { }
}
