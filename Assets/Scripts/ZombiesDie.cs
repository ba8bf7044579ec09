using UnityEngine;

/// <summary>
/// A zombie dies when the bus runs it over: it counts once in DeadCount.TotalDead and leaves play.
/// </summary>
public class ZombiesDie : MonoBehaviour {

	public bool zombiesDie;

	void OnTriggerEnter(Collider other)
	{
		// Only the bus body (tag "Bus") kills; the flag keeps a second contact from counting.
		if(other.tag == "Bus" && !zombiesDie)
		{
			zombiesDie = true;
			DeadCount.TotalDead = DeadCount.TotalDead + 1;
			gameObject.SetActive(false);
		}
	}
}
