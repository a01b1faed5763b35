/*
 * Drives a CharacterController along an A* path to targetPosition. Update requests a fresh path
 * from the Seeker every repathRate seconds once the last request is done, OnPathComplete swaps in
 * each successful result, and the rest of Update advances through the waypoints and moves toward
 * the current one.
 */
using UnityEngine;
using Pathfinding;

public class AstarAI : MonoBehaviour {
    public Transform targetPosition;

    private Seeker seeker;
    private CharacterController controller;

    public Path path;

    public float speed = 2;

    public float nextWaypointDistance = 3;

    private int currentWaypoint = 0;

    public bool reachedEndOfPath;

    public float repathRate = 0.5f;
    /// <summary>
    /// Negative infinity lets the very first Update request a path.
    /// </summary>
    private float lastRepath = float.NegativeInfinity;

    public void Start () {
        seeker = GetComponent<Seeker> ();
        controller = GetComponent<CharacterController> ();
    }

    public void OnPathComplete (Path p) {
        Debug.Log ("A path was calculated. Did it fail with an error? " + p.error);
        // Each claimed path is released either when a newer path replaces it or, if it failed,
        // right away.
        p.Claim (this);
        if (!p.error) {
            if (path != null) path.Release (this);
            path = p;
            currentWaypoint = 0;
        } else {
            p.Release (this);
        }
    }

    public void Update () {
        if (Time.time > lastRepath + repathRate && seeker.IsDone ()) {
            lastRepath = Time.time;

            seeker.StartPath (transform.position, targetPosition.position, OnPathComplete);
        }

        if (path == null) {
            return;
        }

        reachedEndOfPath = false;

        float distanceToWaypoint;

        // Skips every waypoint already within nextWaypointDistance in one frame, stopping at the
        // last one and flagging the end of the path.
        while (true) {
            distanceToWaypoint = Vector3.Distance (transform.position, path.vectorPath[currentWaypoint]);
            if (distanceToWaypoint < nextWaypointDistance) {
                if (currentWaypoint + 1 < path.vectorPath.Count) currentWaypoint++;
                else {
                    reachedEndOfPath = true;
                    break;
                }
            } else {
                break;
            }
        }

        // Slows down near the end: 0.75 left with a threshold of 3 gives sqrt(0.25) = 0.5 of full
        // speed.
        var speedFactor = reachedEndOfPath ? Mathf.Sqrt (distanceToWaypoint / nextWaypointDistance) : 1f;

        var dir = (path.vectorPath[currentWaypoint] - transform.position).normalized;
        var velocity = dir * speed * speedFactor;
        controller.SimpleMove(velocity);
    }
}
