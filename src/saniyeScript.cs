/*
 * A hit on this bonus also adds three seconds to MainScript's clock.
 */
using UnityEngine;

// the "+3 seconds" bonus
public class saniyeScript : x2Script
{
	public MainScript mainScript;
	
	protected override void OnTriggerEnter(Collider other)
	{
		base.OnTriggerEnter(other);
		mainScript.addTime(3);
	}
}
