/*
 * Holds an Item object array reachable through a static instance.
 */
using UnityEngine;

public class ItemManager : MonoBehaviour
{
    public GameObject[] Item;

    public static ItemManager instance;
    void Start()
    {
        // Set in Start rather than Awake, so it is still null during other scripts' Awake.
        instance = this;
    }
}
