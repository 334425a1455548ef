/*
 * Holds one crossing's left and right green-signal objects and its isSignalLeft flag, serializable
 * so the inspector can set them.
 */
using UnityEngine;

[System.Serializable]
public class CrossingInfo {
    public bool isSignalLeft;
    public GameObject LeftGreenSignal, RightGreenSignal;
}
