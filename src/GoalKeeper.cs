using UnityEngine;

public class GoalKeeper : MonoBehaviour
{
	public Transform ball;
	
	// how long before the ball arrives he reacts
	public float reactionTime = 0.3f;
	public int gkAnimNo = -1;
	
	public void setLevel(int level)
	{
		reactionTime = Mathf.Min(0.25f + level * 0.05f, 0.6f);
	}
	
	public void lookAtBall()
	{
		transform.LookAt(new Vector3(ball.position.x, transform.position.y, ball.position.z));
	}
	
	// varis: where the ball will cross the goal line; hedef: where the player aims
	public void calculateAnimation(Vector3 varis, Vector3 hedef)
	{
		float x = varis.x - transform.position.x;
		int yukseklik = varis.y < 0.5f ? 0 : (varis.y < 1.5f ? 1 : 2);
		
		if(Mathf.Abs(x) > 3.2f || varis.y > 2.6f)
			gkAnimNo = -1;
		else if(Mathf.Abs(x) > 0.8f) // dive
			gkAnimNo = (x < 0 ? 1 : 5) + yukseklik;
		else if(yukseklik == 0) // at his body
			gkAnimNo = 4;
		else
			gkAnimNo = (yukseklik == 1 ? 12 : 21) + (x < -0.3f ? 0 : (x > 0.3f ? 2 : 1));
		
		if(gkAnimNo != -1)
			animation.Play("GK " + gkAnimNo);
	}
}
