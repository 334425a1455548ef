using UnityEngine;

/// <summary>
/// One level's objects: activeObjects turn on and inactiveObjects turn off when the level starts.
/// </summary>
[System.Serializable]
public class LevelObjects {
    public GameObject[] activeObjects;
    public GameObject[] inactiveObjects;
}
