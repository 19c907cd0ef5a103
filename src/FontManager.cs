/*
 * Holds UI fonts on a static instance set in Awake, indexed by saved language number.
 */
using UnityEngine;
public class FontManager : MonoBehaviour {
    //字体管理
    public static FontManager Instance;
    public Font[] Font_UI;
    void Awake()
    {
        Instance = this;
    }
}
