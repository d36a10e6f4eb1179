using UnityEngine;

// the TARGET board's targets: spots in the goal mouth, each with its points
public static class TargetManager
{
	public static int[] puanlar = { 10, 20, 50 };
	public static Vector3[] hedefler;
	public static float yaricap = 0.5f;
	
	public static void init()
	{
		hedefler = new Vector3[puanlar.Length];
		yeniTop();
	}
	
	public static void yeniTop()
	{
		for(int i = 0; i < hedefler.Length; i++)
			hedefler[i] = new Vector3(Random.Range(-3f, 3f), Random.Range(0.5f, 1.9f), 0);
	}
	
	// the points of the target at a spot on the goal line, 0 for none
	public static int puan(Vector3 pos)
	{
		for(int i = 0; i < hedefler.Length; i++)
			if(Vector3.Distance(new Vector3(pos.x, pos.y, 0), hedefler[i]) <= yaricap)
				return puanlar[i];
		return 0;
	}
}
