/*
 * Makes the camera trail the ball: turning following on stores its local spot and offset from the
 * ball, LateUpdate keeps that offset, and turning it off restores the spot.
 */
using UnityEngine;

// on the main camera
public class CamFollow : MonoBehaviour
{
	public Transform ball;
	
	private bool takip;
	private Vector3 fark;
	private Vector3 yer;
	
	public void FollowBall(bool follow)
	{
		if(follow && !takip)
		{
			yer = transform.localPosition;
			fark = transform.position - ball.position;
		}
		else if(!follow && takip)
		{
			transform.localPosition = yer;
		}
		takip = follow;
	}
	
	void LateUpdate()
	{
		if(takip)
			transform.position = ball.position + fark;
	}
}
