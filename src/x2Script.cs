/*
 * A bonus that records when something enters its trigger; Baslat clears that record and moves the
 * bonus to a random spot in the mouth.
 */
using UnityEngine;

// the "x2" bonus in the goal mouth
public class x2Script : MonoBehaviour
{
	public int carpan = 2;
	public bool hit;
	
	public void Baslat()
	{
		hit = false;
		transform.position = new Vector3(Random.Range(-3f, 3f), Random.Range(0.4f, 2f), transform.position.z);
	}
	
	public void Sifirla()
	{
		hit = false;
	}
	
	protected virtual void OnTriggerEnter(Collider other)
	{
		hit = true;
	}
}
