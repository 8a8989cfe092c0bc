/*
 * On the key press, once the cooldown has run out, this plays the Pat animation. After delayWave
 * seconds it shakes the camera, pushes the DVDIcon and calls RealGameManager.CreateBrokenByPat and
 * TVScreen.UseHp. It then emits dust and plays the pat sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Pat : MonoBehaviour
{
    Animator anim;
    float cdTimer;

    [SerializeField] float cd = 1.5f;
    [SerializeField] float delayWave = 0.3f;
    [SerializeField] float shakeDur = 0.5f;
    [SerializeField] float shakeMagn = 3;
    [SerializeField] float force = 10;
    [SerializeField] Vector2 dir;
    [SerializeField] KeyCode key;

    [SerializeField] ParticleSystem vfx_dust;

    void Awake() {
        anim = GetComponent<Animator>();
    }
    void Update()
    {
        cdTimer -= Time.deltaTime;
        if (cdTimer <= 0 && Input.GetKeyDown(key)) {
            DoPat(dir);
            anim.Play("Pat");
            cdTimer = cd;
        }
    }
    void DoPat(Vector3 dir) {
        StartCoroutine(DelayPatWave(dir));
    }
    IEnumerator DelayPatWave(Vector3 dir) {
        yield return new WaitForSeconds(delayWave);
        GameManager.instance.ShakeCamera(shakeDur, shakeMagn);
        // The serialized x is replaced by a random size from 0.1 to 0.5, and Range(0,2) gives 0 or
        // 1, so the sign becomes -1 or +1.
        dir.x = Random.Range(0.1f, 0.5f);
        dir.x *= Random.Range(0, 2) * 2 - 1;
        dir.Normalize();
        DVDIcon.instance.AddForce(dir * force);
        RealGameManager.instance.CreateBrokenByPat();
        
        TVScreen.instance.UseHp();
        vfx_dust.Emit(100);
        SfxManager.instance.PlaySFX(SfxManager.instance.audio_pat);
    }
}
