/*
 * Debug buttons that print table entries for the id in idid, read from DataTableManager.Instance,
 * to the console.
 */
using UnityEngine;

public class Test : MonoBehaviour
{
    public int idid;
    public string Name;

    void Start()
    {

    }

    void OnGUI()
    {
        if (GUI.Button(new Rect(0, 0, 100, 100), "ITEM NAME"))
        {
            // Throws KeyNotFoundException if idid is not in refWeapon, and NullReferenceException
            // if no DataTableManager has run Awake.
            Debug.Log(DataTableManager.Instance.refWeapon[idid].ITEM_NAME); //제대로 값이 출력되는지 확인
        }
        if (GUI.Button(new Rect(100, 0, 100, 100), "result"))
        {

        }
        if (GUI.Button(new Rect(100, 100, 100, 100), "Language"))
        {
            //제대로 값이 출력되는지 확인
            Debug.Log(DataTableManager.Instance.refLanguage[idid].EN);
            Debug.Log(DataTableManager.Instance.refLanguage[idid].KO);
            Debug.Log(DataTableManager.Instance.refLanguage[idid].RU);
            Debug.Log(DataTableManager.Instance.refLanguage[idid].JP);
        }
    }
}
