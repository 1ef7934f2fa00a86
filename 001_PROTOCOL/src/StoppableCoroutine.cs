/*
 * Runs an enumerator through a wrapper coroutine that can be stopped early. WaitFor starts a
 * second coroutine that yields each frame until the work ends or is stopped.
 */
using System.Collections;
using UnityEngine;

public class StoppableCoroutine
{
	bool terminated;
	IEnumerator payload;
	Coroutine nested;
	MonoBehaviour behaviour;

	public StoppableCoroutine(MonoBehaviour behaviour, IEnumerator aCoroutine)
	{
		payload = aCoroutine;
		nested = behaviour.StartCoroutine(wrapper());
		this.behaviour = behaviour;
	}

	public Coroutine WaitFor()
	{
		return behaviour.StartCoroutine(wait());
	}

	/// <summary>
	/// Setting the flag here lets waiting coroutines finish even though wrapper never reaches its
	/// own end.
	/// </summary>
	public void Stop()
	{
		terminated = true;
		behaviour.StopCoroutine(nested);
	}

	IEnumerator wrapper()
	{
		while (payload.MoveNext()) 
			yield return payload.Current;
		terminated = true;
	}

	IEnumerator wait()
	{
		while (!terminated) yield return null;
	}
}

public static class MonoBehaviourExtension
{
	// static to work on any instance of your MonoBehaviours
	public static StoppableCoroutine StartCoroutineStoppable(this MonoBehaviour behaviour, IEnumerator coroutine)
	{
		return new StoppableCoroutine(behaviour, coroutine);
	}
}
