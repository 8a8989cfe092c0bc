/*
 * Handles a pointer press on its object by punching the fist at the screen position and playing
 * the punch effect, and it destroys the object when it is a Bug; all three handlers return false.
 */
using UnityEngine;

public class PunchWall : MonoBehaviour, IRaycastable
{
    public bool RaycastAction_Down(Vector3 screenPos, Vector3 point) {
        TVScreen.instance.FistPunch(screenPos);
        TVScreen.instance.PlayPunchVfx();
        if (this is Bug bug) {
            bug.DestroyBug();
        }
        return false;
    }
    public bool RaycastAction_Drag(Vector3 screenPos, Vector3 point) => false;
    public bool RaycastAction_Up(Vector3 screenPos, Vector3 point) => false;
}
