// Stand-in for HOTween (Holoville.HOTween), the tweening library. There is no animation over time:
// HOTween.To sets the named properties or fields of the target to their end values at once, and
// calls the OnComplete callback at the start of the next frame (Host.Post). The target counts as
// tweening until then; a tween that loops without end (Loops(-1)) never completes. Kill cancels.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
	public enum EaseType
	{
		EaseInCubic,
	}

	public static class TweenDelegate
	{
		public delegate void TweenCallback();
	}

	public class TweenParms
	{
		internal readonly List<KeyValuePair<string, object>> props = new List<KeyValuePair<string, object>>();
		internal EaseType ease;
		internal int loops = 1;
		internal float delay;
		internal TweenDelegate.TweenCallback onComplete;

		/// <summary>A property or field of the target and the value it ends at.</summary>
		public TweenParms Prop(string propName, object endVal)
		{
			props.Add(new KeyValuePair<string, object>(propName, endVal));
			return this;
		}

		public TweenParms Ease(EaseType easeType) { ease = easeType; return this; }

		/// <summary>How many times the tween plays; -1 for without end.</summary>
		public TweenParms Loops(int loops) { this.loops = loops; return this; }

		/// <summary>Recorded only: the end values are set at once.</summary>
		public TweenParms Delay(float delay) { this.delay = delay; return this; }

		public TweenParms OnComplete(TweenDelegate.TweenCallback function) { onComplete = function; return this; }
	}

	public static class HOTween
	{
		sealed class Tween
		{
			public object target;
			public bool done;
		}

		static readonly List<Tween> running = new List<Tween>();

		public static void To(object target, float duration, TweenParms p_parms)
		{
			foreach (KeyValuePair<string, object> prop in p_parms.props) SetMember(target, prop.Key, prop.Value);
			Tween tween = new Tween { target = target };
			running.Add(tween);
			if (p_parms.loops < 0) return;
			TweenDelegate.TweenCallback onComplete = p_parms.onComplete;
			Host.Post(() =>
			{
				if (tween.done) return;
				tween.done = true;
				running.Remove(tween);
				if (onComplete != null) onComplete();
			});
		}

		/// <summary>True while a tween on the target has neither completed nor been killed.</summary>
		public static bool IsTweening(object target)
		{
			foreach (Tween t in running) if (ReferenceEquals(t.target, target)) return true;
			return false;
		}

		/// <summary>Stops the target's tweens: their OnComplete is not called.</summary>
		public static void Kill(object target)
		{
			foreach (Tween t in running.ToArray())
			{
				if (!ReferenceEquals(t.target, target)) continue;
				t.done = true;
				running.Remove(t);
			}
		}

		static void SetMember(object target, string name, object value)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			Type type = target.GetType();
			PropertyInfo property = type.GetProperty(name, flags);
			if (property != null && property.CanWrite)
			{
				property.SetValue(target, Convert(value, property.PropertyType));
				return;
			}
			FieldInfo field = type.GetField(name, flags);
			if (field == null) throw new ArgumentException(type.Name + " has no property or field named " + name);
			field.SetValue(target, Convert(value, field.FieldType));
		}

		static object Convert(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value)) return value;
			return System.Convert.ChangeType(value, type);
		}
	}
}
