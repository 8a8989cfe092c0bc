/*
 * Tracks the bugs spawned from the prefab and, when GameManager restarts, hides both the no-signal
 * and blue-screen sprites and destroys every tracked bug.
 */
using System.Collections.Generic;
using UnityEngine;

public class RealGameManager : MonoBehaviour
{
    public static RealGameManager instance;
    public GameObject sprite_NoSignal, sprite_BlueScreen;
    [SerializeField] Bug bugPrefab;
    List<Bug> bugs = new List<Bug>();

    void Awake() {
        instance = this;
    }
    void Start() {
        // Subscribes in Start rather than Awake, so GameManager.instance is set whichever Awake
        // ran first.
        GameManager.instance.Action_Restart += Restart;
    }
    void Restart() {
        sprite_NoSignal.SetActive(false);
        sprite_BlueScreen.SetActive(false);
        // Loops over a copy, so the list can shrink mid-loop when a bug's removal calls DestroyBug
        // below.
        foreach (Bug bug in bugs.ToArray()) {
            bug.DestroyBug();
        }
    }
    public void CreateBrokenByPat() {
        bugs.Add(Instantiate(bugPrefab));
    }
    public void DestroyBug(Bug bug) {
        bugs.Remove(bug);
    }
}
