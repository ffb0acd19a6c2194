/*
 * Destroys its GameObject after Lifttime seconds. When Lifttime is left at 0, Start first sets it
 * to the longest main duration among the child particle systems.
 */
using UnityEngine;

public class EffectDestroy : MonoBehaviour {
	private ParticleSystem[] EffectInterval;

	public float Lifttime;

	void Start()
	{
		TimeSetting();
	}

	public void TimeSetting()
	{
		EffectInterval = GetComponentsInChildren<ParticleSystem>();

		if(EffectInterval == null)
		{
			EffectInterval[0] = GetComponentInChildren<ParticleSystem>();
		}

		// Example: durations 1.5, 3 and 2 give a Lifttime of 3. With no particle systems it stays
		// 0, and the destroy is scheduled with no delay.
		if(Lifttime == 0)
		{
			for(int i = 0; i < EffectInterval.Length; i++)
			{
				if(i == 0)
				{
					Lifttime = EffectInterval[i].main.duration;
				}

				if(0 < i)
				{
					if(Lifttime < EffectInterval[i].main.duration)
					{
						Lifttime = EffectInterval[i].main.duration;
					}
				}
			}
		}

		ResetDestroy();
	}

	public void CallDestroy()
	{
		Destroy(this.gameObject);
	}

	public void ResetDestroy()
	{

		// Cancelling first lets a repeat call restart the timer instead of queuing a second
		// destroy.
		CancelInvoke("CallDestroy");
		Invoke("CallDestroy", Lifttime);
	}
}
