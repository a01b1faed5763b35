using System.Collections;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// A delivery truck spawned by TruckManager. It takes a free unloading bay (LocatioIdle index into
/// PosArray), drives to it through NextPoint, unloads, counts the delivery in GameData.TrackNum,
/// frees the bay, drives off along -x and goes back to the pool.
/// </summary>
public class Truck : MonoBehaviour
{
	private void Update()
	{
		// TruckManager sets NextPoint and the start position right after the spawn, so the run
		// starts on the next frame, also for a truck the pool hands out again.
		if (!this.isRunning && TruckManager.Instance.LocatioIdle.Count != 0)
		{
			this.isRunning = true;
			base.StartCoroutine(this.Deliver());
		}
	}

	private void OnDisable()
	{
		this.isRunning = false;
	}

	private IEnumerator Deliver()
	{
		int bay = TruckManager.Instance.LocatioIdle[0];
		TruckManager.Instance.LocatioIdle.RemoveAt(0);
		this.NextPoint.position = TruckManager.Instance.PosArray[bay].transform.position;
		base.transform.LookAt(this.NextPoint.position);
		yield return this.MoveTo(this.NextPoint.position);
		yield return new WaitForSeconds(this.unloadTime);
		GameData.Instance.TrackNum++;
		GameData.Instance.WriteTrackNum();
		TruckManager.Instance.LocatioIdle.Add(bay);
		Vector3 target = base.transform.position;
		target.x -= 80f;
		base.transform.rotation = Quaternion.Euler(0f, -90f, 0f);
		yield return this.MoveTo(target);
		TruckManager.Instance.TruckList.Remove(base.gameObject);
		SpawnPool pool = FamilyManager.instance.SpawnPool;
		pool.Despawn(this.NextPoint);
		if (pool.IsSpawned(base.transform))
		{
			pool.Despawn(base.transform);
		}
	}

	private IEnumerator MoveTo(Vector3 target)
	{
		while (base.transform.position != target)
		{
			base.transform.position = Vector3.MoveTowards(base.transform.position, target, Time.deltaTime * this.speed);
			yield return 0;
		}
	}

	public Transform NextPoint;

	private bool isRunning;

	private float speed = 10f;

	private float unloadTime = 5f;
}
