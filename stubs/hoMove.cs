// Replacement for the waypoint mover the game uses, written from the game's calls: it walks its
// object from waypoint to waypoint, round and round, at its speed, facing the way it goes.
using UnityEngine;

public class hoMove : MonoBehaviour
{
    public Transform[] waypoints = new Transform[0];
    public float speed = 5;
    int next;
    bool paused, stopped;

    public void Pause() => paused = true;

    public void Resume() => paused = false;

    public void Stop() => stopped = true;

    void Update()
    {
        if (paused || stopped || waypoints.Length == 0)
            return;
        var target = waypoints[next].position;
        transform.LookAt(target);
        transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
        if ((transform.position - target).magnitude == 0)
            next = (next + 1) % waypoints.Length;
    }

    public override string ToString() => $"hoMove {(stopped ? "stopped" : paused ? "paused" : "moving")} enabled {enabled}";
}
