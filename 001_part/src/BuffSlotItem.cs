/*
 * Holds one shown buff: its id, a cooldown value and its icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuffSlotItem
{
    public int buffId;
    public float cdTime;
    public GameObject buffRef;
}
