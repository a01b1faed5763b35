// Stands in for A* Pathfinding Project's Pathfinding.Path: the computed waypoints and error flag.
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding
{
    public delegate void OnPathDelegate(Path p);

    public class Path
    {
        public List<Vector3> vectorPath = new List<Vector3>();
        public bool error;

        // Paths are not pooled here, so holding and handing back a path needs no bookkeeping.
        public void Claim(object owner) { }
        public void Release(object owner) { }
    }
}
