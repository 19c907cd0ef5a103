/*
 * Each time the object is enabled, this runs a timed sequence on two panels: both hidden, then
 * UI_FIRST alone after WaitTime_Start, then UI_SEC alone after WaitTime, then both hidden after
 * WaitTime_End. With defaults the run takes 0.1 + 2 + 2 = 4.1 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UI_WaitActive : MonoBehaviour
{
	public GameObject UI_FIRST;

	public GameObject UI_SEC;

	public float WaitTime_Start = 0.1f;

	public float WaitTime = 2f;

	public float WaitTime_End = 2f;

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnEnable()
	{
		StartCoroutine("WaitActive");
	}

	private IEnumerator WaitActive()
	{
		UI_FIRST.SetActive(false);
		UI_SEC.SetActive(false);
		yield return new WaitForSeconds(WaitTime_Start);
		UI_FIRST.SetActive(true);
		UI_SEC.SetActive(false);
		yield return new WaitForSeconds(WaitTime);
		UI_FIRST.SetActive(false);
		UI_SEC.SetActive(true);
		yield return new WaitForSeconds(WaitTime_End);
		UI_FIRST.SetActive(false);
		UI_SEC.SetActive(false);
	}
}
