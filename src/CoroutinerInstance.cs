/*
 * Runs a supplied coroutine on a host GameObject and destroys that GameObject as soon as the
 * coroutine finishes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CoroutinerInstance : MonoBehaviour
{

	public Coroutine ProcessWork(IEnumerator iterationResult)
	{
		return StartCoroutine(DestroyWhenComplete(iterationResult));
	}

	public IEnumerator DestroyWhenComplete(IEnumerator iterationResult)
	{
		yield return StartCoroutine(iterationResult);
		Destroy(gameObject);
	}
}
