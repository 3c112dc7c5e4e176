// Stand-in for the HOTween tween library (Holoville.HOTween), written from this project's calls:
// moves a Transform's position, localScale or rotation (as Euler angles) linearly over the
// duration in scaled time, frame by frame, then calls OnComplete.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
	public enum CallbackType { OnComplete }

	public class TweenParms
	{
		internal readonly List<Tuple<string, Vector3, bool>> props = new List<Tuple<string, Vector3, bool>> ();

		public TweenParms Prop (string p_propName, object p_endVal) { return Prop (p_propName, p_endVal, false); }

		public TweenParms Prop (string p_propName, object p_endVal, bool p_isRelative)
		{
			props.Add (Tuple.Create (p_propName, (Vector3)p_endVal, p_isRelative));
			return this;
		}
	}

	public class Tweener
	{
		readonly object target;
		readonly float duration;
		readonly List<Tuple<PropertyInfo, Vector3, Vector3>> props = new List<Tuple<PropertyInfo, Vector3, Vector3>> ();
		float elapsed;
		Action onComplete;

		internal Tweener (object target, float duration, TweenParms parms)
		{
			this.target = target;
			this.duration = duration;
			foreach (Tuple<string, Vector3, bool> p in parms.props)
			{
				PropertyInfo info = target.GetType ().GetProperty (p.Item1);
				object value = info.GetValue (target);
				Vector3 from = value is Quaternion ? ((Quaternion)value).eulerAngles : (Vector3)value;
				props.Add (Tuple.Create (info, from, p.Item3 ? from + p.Item2 : p.Item2));
			}
		}

		public Tweener ApplyCallback (CallbackType p_callbackType, Action p_callback)
		{
			onComplete = p_callback;
			return this;
		}

		/// <summary>
		/// Moves on by dt; false once the tween has ended or its target is gone.
		/// </summary>
		internal bool Step (float dt)
		{
			UnityEngine.Object o = target as UnityEngine.Object;
			if (!ReferenceEquals (o, null) && o == null)
				return false;
			elapsed += dt;
			float t = duration > 0 ? Math.Min (1, elapsed / duration) : 1;
			foreach (Tuple<PropertyInfo, Vector3, Vector3> p in props)
			{
				Vector3 v = Vector3.Lerp (p.Item2, p.Item3, t);
				p.Item1.SetValue (target, p.Item1.PropertyType == typeof (Quaternion) ? (object)Quaternion.Euler (v) : v);
			}
			if (t < 1)
				return true;
			if (onComplete != null)
				onComplete ();
			return false;
		}
	}

	public static class HOTween
	{
		static TweenRunner runner;

		public static Tweener To (object p_target, float p_duration, TweenParms p_parms)
		{
			if (runner == null)
			{
				GameObject g = new GameObject ("HOTween");
				UnityEngine.Object.DontDestroyOnLoad (g);
				runner = g.AddComponent<TweenRunner> ();
			}
			Tweener tween = new Tweener (p_target, p_duration, p_parms);
			runner.tweens.Add (tween);
			return tween;
		}
	}

	/// <summary>
	/// Steps every running tween once a frame.
	/// </summary>
	class TweenRunner : MonoBehaviour
	{
		internal readonly List<Tweener> tweens = new List<Tweener> ();

		void Update ()
		{
			foreach (Tweener tween in tweens.ToArray ())
				if (!tween.Step (Time.deltaTime))
					tweens.Remove (tween);
		}
	}
}
