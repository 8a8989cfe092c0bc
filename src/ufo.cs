/*
 * Destroys this object when it collides with anything carrying a DVDIcon.
 */
using UnityEngine;

public class ufo : MonoBehaviour
{
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.GetComponent<DVDIcon>())
        {
            Destroy(this.gameObject);
        }
    }
}
