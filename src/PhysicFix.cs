using UnityEngine;

// on the ball: spins its inner mesh along the flight
public class PhysicFix : MonoBehaviour
{
	public bool status;
	
	void Update()
	{
		if(status)
		{
			Transform top = transform.Find("ball");
			top.localRotation = top.localRotation * Quaternion.AngleAxis(rigidbody.velocity.magnitude * Time.deltaTime * 520f, Vector3.right);
		}
	}
}
