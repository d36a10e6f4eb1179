/*
 * Slides the moving board by hiz each frame and turns back beyond 3.66 - boyut/2 (2.66 for boyut
 * 2), which keeps it inside the mouth; TargetReset scales it and centres a still board.
 */
using UnityEngine;

// the target board in the goal; the goal's centre is at x 0
public class GoalTarget : MonoBehaviour
{
	public float hiz = 0.002f;
	public bool changePos = false;
	public float boyut = 2.0f;
	
	private int yon = 1;
	
	void Update()
	{
		if(!changePos)
			return;
		
		Vector3 pos = transform.position;
		float sinir = 3.66f - boyut / 2f;
		if(pos.x > sinir)
			yon = -1;
		if(pos.x < -sinir)
			yon = 1;
		pos.x += hiz * yon;
		transform.position = pos;
	}
	
	public void TargetReset()
	{
		transform.localScale = new Vector3(boyut, boyut, 1);
		if(!changePos)
			transform.position = new Vector3(0, transform.position.y, transform.position.z);
	}
}
