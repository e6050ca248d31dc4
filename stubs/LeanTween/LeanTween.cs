// Stand-in for the LeanTween tween library (LeanTween, LTDescr), written from this project's calls.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class LeanTween
{
	class Runner : MonoBehaviour
	{
		public List<LTDescr> tweens = new List<LTDescr>();

		void Update()
		{
			foreach (LTDescr d in this.tweens.ToArray())
			{
				if (d.dead)
				{
					continue;
				}
				if ((object)d.target != null && d.target == null)
				{
					Remove(d);
					continue;
				}
				d.passed += d.useEstimatedTime ? Time.unscaledDeltaTime : Time.deltaTime;
				bool done = d.passed >= d.time - 1e-4f;
				if (d.onUpdate != null)
				{
					d.onUpdate(done ? d.to : d.from + (d.to - d.from) * d.ease(d.passed / d.time));
				}
				if (done && !d.dead)
				{
					Remove(d);
					if (d.onComplete != null)
					{
						d.onComplete();
					}
				}
			}
		}
	}

	static Runner runner;
	static int lastId;

	static LTDescr Add(GameObject target, float time, Action<float> onUpdate, float from, float to)
	{
		if (runner == null)
		{
			GameObject go = new GameObject("~LeanTween");
			UnityEngine.Object.DontDestroyOnLoad(go);
			runner = go.AddComponent<Runner>();
		}
		LTDescr d = new LTDescr { id = ++lastId, target = target, time = time, onUpdate = onUpdate, from = from, to = to };
		runner.tweens.Add(d);
		return d;
	}

	static void Remove(LTDescr d)
	{
		d.dead = true;
		runner.tweens.Remove(d);
	}

	/// <summary>
	/// maxTweens is ignored here; in LeanTween it sets how many tweens can run at once.
	/// </summary>
	public static void init(int maxTweens)
	{
	}

	public static LTDescr delayedCall(float delayTime, Action callback)
	{
		return Add(null, delayTime, null, 0f, 0f).setOnComplete(callback);
	}

	public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time)
	{
		return Add(gameObject, time, callOnUpdate, from, to);
	}

	public static void cancel(int id)
	{
		if (runner != null)
		{
			LTDescr d = runner.tweens.Find(t => t.id == id);
			if (d != null)
			{
				Remove(d);
			}
		}
	}

	public static void cancelAll()
	{
		if (runner != null)
		{
			runner.tweens.ForEach(d => d.dead = true);
			runner.tweens.Clear();
		}
	}
}

public class LTDescr
{
	public int id;
	internal GameObject target;
	internal float time, passed, from, to;
	internal bool useEstimatedTime, dead;
	internal Action<float> onUpdate;
	internal Action onComplete;
	internal Func<float, float> ease = t => t;

	public LTDescr setEaseOutQuad()
	{
		this.ease = t => t * (2f - t);
		return this;
	}

	public LTDescr setEaseInQuad()
	{
		this.ease = t => t * t;
		return this;
	}

	public LTDescr setEaseOutBack()
	{
		this.ease = t => 1f + 2.70158f * (t - 1f) * (t - 1f) * (t - 1f) + 1.70158f * (t - 1f) * (t - 1f);
		return this;
	}

	public LTDescr setUseEstimatedTime(bool useEstimatedTime)
	{
		this.useEstimatedTime = useEstimatedTime;
		return this;
	}

	public LTDescr setOnComplete(Action onComplete)
	{
		this.onComplete = onComplete;
		return this;
	}
}
