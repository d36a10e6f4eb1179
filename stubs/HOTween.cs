// Stand-in for the HOTween tweening plugin (Holoville), outside code that no registry serves:
// Kill and From with a PlugVector3Y, as the game calls them, stepped by Engine's frame loop.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Holoville.HOTween.Plugins;

namespace Holoville.HOTween
{
	public enum EaseType { EaseOutSine }

	public class TweenParms
	{
		internal string property;
		internal PlugVector3Y plugin;

		public TweenParms Prop(string propertyName, PlugVector3Y plug)
		{
			property = propertyName;
			plugin = plug;
			return this;
		}
	}

	public static class HOTween
	{
		internal class Tween { public object target; public PropertyInfo property; public float from, to, duration, elapsed; }
		internal static List<Tween> tweens = new List<Tween>();

		public static void Kill(object target) { tweens.RemoveAll(t => t.target == target); }

		// puts the property's y at the plugin's value, then eases it back to where it was
		public static void From(object target, float duration, TweenParms parms)
		{
			Tween t = new Tween { target = target, property = target.GetType().GetProperty(parms.property), from = parms.plugin.y, duration = duration };
			t.to = ((Vector3)t.property.GetValue(target)).y;
			tweens.Add(t);
			Set(t, t.from);
		}

		internal static void Step()
		{
			foreach(Tween t in tweens.ToArray())
			{
				t.elapsed = Mathf.Min(t.elapsed + Time.deltaTime, t.duration);
				Set(t, t.from + (t.to - t.from) * Mathf.Sin(t.elapsed / t.duration * Mathf.PI / 2));
				if(t.elapsed >= t.duration)
					tweens.Remove(t);
			}
		}

		static void Set(Tween t, float y)
		{
			Vector3 v = (Vector3)t.property.GetValue(t.target);
			v.y = y;
			t.property.SetValue(t.target, v);
		}
	}
}

namespace Holoville.HOTween.Plugins
{
	public class PlugVector3Y
	{
		internal float y;
		public PlugVector3Y(float endValue, EaseType easeType) { y = endValue; }
	}
}
