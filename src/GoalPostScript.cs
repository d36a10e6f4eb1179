using UnityEngine;

// the goal mouth's trigger
public class GoalPostScript : MonoBehaviour
{
	public MainScript mainScript;
	public GoalTarget goalTarget;
	
	private bool girdi;
	
	void OnTriggerEnter(Collider other)
	{
		if(girdi)
			return;
		girdi = true;
		
		// where the ball crossed the goal line
		Vector3 pos = other.transform.position;
		Vector3 hiz = other.rigidbody.velocity;
		pos = pos - hiz * ((pos.z - transform.position.z) / hiz.z);
		
		if(PlayerPrefs.GetString("CurrentBoard", "TARGET") == "TARGET")
			mainScript.ShootEnd(TargetManager.puan(pos));
		else
			mainScript.ShootEnd(halka(pos));
	}
	
	// 3 the centre, 2, 1 the outer ring, 0 elsewhere in the goal
	int halka(Vector3 pos)
	{
		float uzaklik = Vector3.Distance(pos, goalTarget.transform.position) / (goalTarget.boyut / 2f);
		if(uzaklik <= 1f / 3f)
			return 3;
		if(uzaklik <= 2f / 3f)
			return 2;
		return uzaklik <= 1f ? 1 : 0;
	}
	
	public void Reset()
	{
		girdi = false;
	}
}
