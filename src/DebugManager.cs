/*
 * Keeps the last five debug messages, newest first, and draws them as text rows at the top of the
 * screen while TestMode is on. The component survives scene loads and is reached through the
 * static instance.
 */
using UnityEngine;
using System;

public class DebugManager : MonoBehaviour
{
    public static DebugManager instance;

    public bool TestMode = false;

    public string[] DebugText = new string[5];

    void Start()
    {
        DontDestroyOnLoad(this);
        // Set in Start, so a call from another script's Awake still finds instance null.
        instance = this;
    }

    void OnGUI()
    {
        if (TestMode)
        {
            GUI.Label(new Rect(0, 0, Screen.width, 20), DebugText[0]);
            GUI.Label(new Rect(0, 20, Screen.width, 20), DebugText[1]);
            GUI.Label(new Rect(0, 40, Screen.width, 20), DebugText[2]);
            GUI.Label(new Rect(0, 60, Screen.width, 20), DebugText[3]);
            GUI.Label(new Rect(0, 80, Screen.width, 20), DebugText[4]);
        }
    }

    /// <summary>
    /// Shifts each message down one slot, dropping the oldest, and stores the new one at index 0,
    /// prefixed with the local time.
    /// </summary>
    public void GetData(string Datastring)
    {
        DebugText[4] = DebugText[3];
        DebugText[3] = DebugText[2];
        DebugText[2] = DebugText[1];
        DebugText[1] = DebugText[0];
        DebugText[0] = "(" + DateTime.Now + ") " + Datastring;
    }
}
