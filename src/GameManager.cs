/*
 * Holds global game flags and a restart event that other managers subscribe to. Restart clears the
 * game-over flag before raising the event, and the blue-screen game over also shows
 * RealGameManager's sprite. The camera shake runs as a coroutine on this component.
 */
using System.Collections;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;
    public System.Action Action_Restart;
    public bool isExcellent, isWin, isGameOver;

    void Awake() {
        instance = this;
    }
    public void Restart() {
        isGameOver = false;
        Action_Restart?.Invoke();
    }
    public void GameOver() {
        isGameOver = true;
    }
    public void GameOverBlueScreen() {
        GameOver();
        RealGameManager.instance.sprite_BlueScreen.SetActive(true);
    }
    public void ShakeCamera(float dur, float magn) {
        StartCoroutine(Shaking(dur, magn));
    }
    /// <summary>
    /// Puts the camera at a random offset within magn of where it started each frame until dur has
    /// passed, then restores it; for example, dur 0.25 with 0.1-second frames shakes at timer 0,
    /// 0.1 and 0.2, then stops.
    /// </summary>
    IEnumerator Shaking(float dur, float magn) {
        Vector3 start = Camera.main.transform.position;
        for (float timer = 0; timer < dur; timer += Time.deltaTime) {
            Camera.main.transform.position = start + Random.insideUnitCircle * magn;
            yield return null;
        }
        Camera.main.transform.position = start;
    }
}
