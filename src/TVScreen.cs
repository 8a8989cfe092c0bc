/*
 * Turns the mouse over a 3D screen mesh into hits in a 2D game seen by gameCam, and routes press,
 * drag and release to the IRaycastable found there. Update holds one captured object from press to
 * release. The same singleton counts hp for GameManager and places the fist and finger visuals.
 */
using UnityEngine;
using UnityEngine.UI;

public class TVScreen : MonoBehaviour
{
    public static TVScreen instance;
    public Camera gameCam;
    private IRaycastable curRaycastable;
    [SerializeField]
    private GameObject fist;
    [SerializeField]
    private GameObject finger;
    [SerializeField]
    private LayerMask layer_ir;
    private bool isGameOver;
    [SerializeField]
    private ParticleSystem vfx_punchDust;
    public Text DebugText;
    [SerializeField]
    private int maxHp = 3;
    [SerializeField]
    private int hp = 5;

    /// <summary>
    /// A second TVScreen destroys its own GameObject, so instance keeps the first one.
    /// </summary>
    private void Awake()
    {
        if (instance)
        {
            Destroy(this.gameObject);
            return;
        }
        instance = this;
    }

    private void Start()
    {
        // Subscribing before the first Restart means later restarts from GameManager also reset hp
        // and the local game-over flag.
        GameManager.instance.Action_Restart += Restart;
        Restart();
    }

    private void Restart()
    {
        // hp is overwritten here, so its serialized value matters only until Start runs.
        hp = maxHp;
        isGameOver = false;
    }

    private void Update()
    {
        GetMousePosition(out Vector3 screenHit, out Vector3 hitPos, out IRaycastable ir);
        // While isExcellent is set, input is ignored and any held object gets a release, so it is
        // not left captured.
        if (GameManager.instance.isExcellent)
        {
            if (curRaycastable != null)
            {
                curRaycastable.RaycastAction_Up(screenHit, hitPos);
                curRaycastable = null;
            }
            return;
        }
        if (Input.GetMouseButtonDown(0))
        {
            // An object is captured only when its Down handler returns true.
            if (ir != null && ir.RaycastAction_Down(screenHit, hitPos))
            {
                curRaycastable = ir;
                return;
            }
        }
        else if (curRaycastable != null)
        {
            if (Input.GetMouseButton(0))
            {
                // hitPos stays Vector3.zero when the cursor is off every IRaycastable, so Drag and
                // Up can receive zero.
                curRaycastable.RaycastAction_Drag(screenHit, hitPos);
                return;
            }
            if (Input.GetMouseButtonUp(0))
            {
                curRaycastable.RaycastAction_Up(screenHit, hitPos);
                curRaycastable = null;
            }
        }
    }

    private void GetMousePosition(out Vector3 screenHit, out Vector3 hitPos, out IRaycastable ir)
    {
        DebugText.text = "";
        screenHit = hitPos = Vector3.zero;
        ir = null;
        RaycastHit hit;
        if (!Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
        {
            return;
        }
        screenHit = hit.point;
        Debug.DrawLine(screenHit, Camera.main.transform.position);
        Vector2 uv = hit.textureCoord;
        // The hit's texture UV is scaled into gameCam screen coordinates, e.g. uv (0.5, 0.25)
        // becomes (512, 192).
        uv.x *= 1024f;
        uv.y *= 768f;
        // A zero direction makes this a point test against layer_ir colliders at that world
        // position.
        RaycastHit2D hit2D = Physics2D.Raycast(gameCam.ScreenToWorldPoint(uv), Vector2.zero, 100f, layer_ir);
        if (hit2D.collider == null)
        {
            return;
        }
        IRaycastable raycastable = hit2D.collider.GetComponent<IRaycastable>();
        if (raycastable != null)
        {
            hitPos = hit2D.point;
            ir = raycastable;
            Debug.DrawLine(hit2D.point, gameCam.transform.position);
        }
    }

    public void FistPunch(Vector3 screenPos)
    {
        fist.transform.position = screenPos;
        fist.GetComponent<Animator>().Play("Punch");
    }

    public void FingerDrag(Vector3 screenPos)
    {
        finger.transform.position = screenPos;
    }

    public void UseHp()
    {
        if (GameManager.instance.isWin)
        {
            return;
        }
        if (GameManager.instance.isGameOver)
        {
            GameManager.instance.Restart();
            return;
        }
        hp--;
        // The local flag makes GameOver fire once: with maxHp 3, the third call reaches 0, and any
        // later call restarts instead.
        if (hp <= 0 && !isGameOver)
        {
            isGameOver = true;
            GameManager.instance.GameOver();
            RealGameManager.instance.sprite_NoSignal.SetActive(true);
            return;
        }
        if (isGameOver)
        {
            GameManager.instance.Restart();
        }
    }

    public void PlayPunchVfx()
    {
        vfx_punchDust.Emit(50);
    }
}
