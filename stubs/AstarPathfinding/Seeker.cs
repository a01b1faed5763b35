// Stands in for A* Pathfinding Project's Pathfinding.Seeker: computes a path at once, the straight
// line start -> end (there is no graph), and hands it to the callback.
using UnityEngine;

namespace Pathfinding
{
    public class Seeker : MonoBehaviour
    {
        public Path StartPath(Vector3 start, Vector3 end, OnPathDelegate callback)
        {
            Path p = new Path();
            p.vectorPath.Add(start);
            p.vectorPath.Add(end);
            callback?.Invoke(p);
            return p;
        }

        // Paths complete inside StartPath, so none is ever pending.
        public bool IsDone() => true;
    }
}
