// Stands in for A* Pathfinding Project's Pathfinding.AIPath (a movement script): each frame moves its
// transform along the straight path toward destination at maxSpeed on game time, facing the way.
using UnityEngine;

namespace Pathfinding
{
    public class AIPath : MonoBehaviour
    {
        public float maxSpeed = 5f;
        public float endReachedDistance = 0.2f;
        bool hasDestination;
        Vector3 target;

        public Vector3 destination
        {
            get => target;
            set { target = value; hasDestination = true; }
        }

        public float remainingDistance => hasDestination ? Vector3.Distance(transform.position, target) : 0f;
        public bool reachedEndOfPath => hasDestination && remainingDistance <= endReachedDistance;

        void Update()
        {
            if (!hasDestination) return;
            Vector3 p = transform.position;
            if (p == target) return;
            Vector3 ahead = new Vector3(target.x, p.y, target.z);
            if (ahead != p) transform.LookAt(ahead);
            transform.position = Vector3.MoveTowards(p, target, maxSpeed * Time.deltaTime);
        }
    }
}
