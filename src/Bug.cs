/*
 * A bug enemy that, each time it is enabled, grows from zero scale to full size over half a
 * second, then launches in a random direction and moves at constant speed facing its travel
 * direction. Touching a DVDIcon, by collision or trigger, calls GameManager's GameOverBlueScreen.
 * DestroyBug reports the bug to RealGameManager before destroying its object.
 */
using System.Collections;
using UnityEngine;

public class Bug : PunchWall
{
    Rigidbody2D rb;
    public float speed;

    [SerializeField] bool canMove;

    void Awake() {
        rb = GetComponent<Rigidbody2D>();
    }
    void OnEnable() {
        transform.localScale = Vector3.zero;
        rb.velocity = Vector3.zero;
        canMove = false;
        StartCoroutine(Spawning());
    }
    IEnumerator Spawning() {
        float timer = 0;
        while (timer <= .5f) {
            timer += Time.deltaTime;
            // Mathf.Lerp clamps its third argument, so the last frame's ratio above 1 still gives
            // a scale of 1.
            float a = Mathf.Lerp(0, 1, timer/0.5f);
            transform.localScale = new Vector3(a, a, a);
            yield return null;
        }
        canMove = true;
        rb.velocity = Random.insideUnitCircle * speed;
        transform.up = rb.velocity;
    }
    void FixedUpdate()
    {
        // Renormalizing every physics step restores the fixed speed after bounces; during spawning
        // the velocity is zero and stays zero.
        rb.velocity = rb.velocity.normalized * speed;
        transform.up = rb.velocity;
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.GetComponent<DVDIcon>()) {
            GameManager.instance.GameOverBlueScreen();
        }
    }
    void OnTriggerEnter2D(Collider2D collision) {
        if (collision.GetComponent<DVDIcon>()) {
            GameManager.instance.GameOverBlueScreen();
        }
    }
    public void DestroyBug() {
        RealGameManager.instance.DestroyBug(this);
        Destroy(gameObject);
    }
}
