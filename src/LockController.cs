/*
 * Tracks whether one purchasable item is locked, persisting its unlocked state in PlayerPrefs
 * under prefix followed by id.
 */
using UnityEngine;

public class LockController : MonoBehaviour {
    public int price;
    public bool islocked;
    public int totalCoins;
    public string prefix;
    public int id;
    [Header("Train Specs")]
    public string  speed;
    public string brake;
    // Use this for initialization
    void Start () {
        Unlock();
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Purchase() {
        // Deducts price from the stored coin total and writes the flag that Unlock reads on later
        // starts.
        totalCoins = PlayerPrefs.GetInt("TotalCoins") - price;
        PlayerPrefs.SetInt("TotalCoins", totalCoins);
        PlayerPrefs.SetInt(prefix + id , 1);

        islocked = false;
    }
    public void Unlock() {
        if (PlayerPrefs.GetInt(prefix + id) == 1) {
            islocked = false;

        }
    }
}
