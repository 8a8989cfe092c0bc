/*
 * Keeps the most recently awakened icon in a static field and turns pushes into impulses on the
 * Rigidbody2D it caches in Awake.
 */
using UnityEngine;

public class DVDIcon : MonoBehaviour
{
    public static DVDIcon instance;
    Rigidbody2D rb;

    void Awake() {
        instance = this;
        rb = GetComponent<Rigidbody2D>();
    }
    public void AddForce(Vector2 force) {
        rb.AddForce(force, ForceMode2D.Impulse);
    }
}
