/// <summary>
/// Handles mouse press, drag and release at a point; TVScreen captures an object only when Down
/// returns true.
/// </summary>
public interface IRaycastable
{
    bool RaycastAction_Down(UnityEngine.Vector3 screenPos, UnityEngine.Vector3 point);
    bool RaycastAction_Drag(UnityEngine.Vector3 screenPos, UnityEngine.Vector3 point);
    bool RaycastAction_Up(UnityEngine.Vector3 screenPos, UnityEngine.Vector3 point);
}
