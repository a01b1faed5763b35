using Pathfinding;
using UnityEngine;

/// <summary>
/// Sends the VIP car to Target through its A* mover, Ai (the car's RichAI). Enabling or disabling
/// this component switches the mover with it, so the mover never pulls a car that VipCar drives by
/// hand.
/// </summary>
public class PathfindSimple : MonoBehaviour
{
	private void Awake()
	{
		this.Ai = base.GetComponent<AIPath>();
	}

	private void OnEnable()
	{
		this.Ai.enabled = true;
	}

	private void OnDisable()
	{
		this.Ai.enabled = false;
	}

	public void StartMove()
	{
		this.Ai.destination = this.Target.position;
	}

	public Transform Target;

	public AIPath Ai;
}
