/*
 * Each enable runs a timed sequence over three panels, choosing the full run or a shortened one
 * from the mission_first setting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UI_WaitActive3 : MonoBehaviour
{
	public GameObject UI_FIRST;

	public GameObject UI_SEC;

	public GameObject UI_THIRD;

	public float WaitTime_Start = 0.1f;

	public float WaitTime = 2f;

	public float WaitTime_End = 2f;

	public float WaitTime_Last = 2f;

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnEnable()
	{
		// GetInt returns 0 for a missing key, so the full three-panel sequence plays until
		// mission_first holds a nonzero value.
		if (PlayerPrefs.GetInt("mission_first") == 0)
		{
			StartCoroutine("WaitActive");
		}
		else
		{
			StartCoroutine("WaitActive_Notfirst");
		}
	}

	/// <summary>
	/// Each panel is shown alone in turn, then all are hidden; with defaults that takes 0.1 + 2 + 2
	/// + 2 = 6.1 seconds.
	/// </summary>
	private IEnumerator WaitActive()
	{
		UI_FIRST.SetActive(false);
		UI_SEC.SetActive(false);
		UI_THIRD.SetActive(false);
		yield return new WaitForSeconds(WaitTime_Start);
		UI_FIRST.SetActive(true);
		UI_SEC.SetActive(false);
		UI_THIRD.SetActive(false);
		yield return new WaitForSeconds(WaitTime);
		UI_FIRST.SetActive(false);
		UI_SEC.SetActive(true);
		UI_THIRD.SetActive(false);
		yield return new WaitForSeconds(WaitTime_End);
		UI_FIRST.SetActive(false);
		UI_SEC.SetActive(false);
		UI_THIRD.SetActive(true);
		yield return new WaitForSeconds(WaitTime_Last);
		UI_FIRST.SetActive(false);
		UI_SEC.SetActive(false);
		UI_THIRD.SetActive(false);
	}

	/// <summary>
	/// Only UI_FIRST is shown, for WaitTime, and then everything stays hidden. The remaining waits
	/// change nothing visible but keep this run as long as the full one.
	/// </summary>
	private IEnumerator WaitActive_Notfirst()
	{
		UI_FIRST.SetActive(false);
		UI_SEC.SetActive(false);
		UI_THIRD.SetActive(false);
		yield return new WaitForSeconds(WaitTime_Start);
		UI_FIRST.SetActive(true);
		UI_SEC.SetActive(false);
		UI_THIRD.SetActive(false);
		yield return new WaitForSeconds(WaitTime);
		UI_FIRST.SetActive(false);
		UI_SEC.SetActive(false);
		UI_THIRD.SetActive(false);
		yield return new WaitForSeconds(WaitTime_End);
		UI_FIRST.SetActive(false);
		UI_SEC.SetActive(false);
		UI_THIRD.SetActive(false);
		yield return new WaitForSeconds(WaitTime_Last);
		UI_FIRST.SetActive(false);
		UI_SEC.SetActive(false);
		UI_THIRD.SetActive(false);
	}
}
