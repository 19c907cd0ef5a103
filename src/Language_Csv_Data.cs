/*
 * On Start, sets this object's UILabel font from the saved language and its text from the CSVNUM
 * table entry.
 */
using UnityEngine;

public class Language_Csv_Data : MonoBehaviour {

    public int CSVNUM;

    void Start()
    {
        // A missing key yields 0, selecting the first font.
        int Temp_Language = PlayerPrefs.GetInt("Language");
        GetComponent<UILabel>().trueTypeFont = FontManager.Instance.Font_UI[Temp_Language];
        GetComponent<UILabel>().text = string.Empty+DataTableManager.Instance.GetInfortextData(CSVNUM);
    }
}
