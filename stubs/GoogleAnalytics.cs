// Stand-in for the Google Analytics V3 plugin (GoogleAnalyticsV3, EventHitBuilder), an outside service:
// it keeps the hits it is given and sends nothing.
using System.Collections.Generic;
using UnityEngine;

public class EventHitBuilder
{
	internal string category, action, label;
	public EventHitBuilder SetEventCategory(string eventCategory) { category = eventCategory; return this; }
	public EventHitBuilder SetEventAction(string eventAction) { action = eventAction; return this; }
	public EventHitBuilder SetEventLabel(string eventLabel) { label = eventLabel; return this; }
}

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public List<string> hits = new List<string>();
	public void LogScreen(string title) { hits.Add("screen " + title); }
	public void LogEvent(EventHitBuilder builder) { hits.Add("event " + builder.category + "/" + builder.action + "/" + builder.label); }
}
