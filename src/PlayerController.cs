/*
 * Moves the character from the on-screen joystick when IsMain is set and isPC is not. It drives
 * three layered animators (_hairstyle, _clothes, _weapon) and reports each moving physics step to
 * the server through Clients. Awake fills any unassigned references by tag. Update swaps each
 * layer's animator controller every frame from the index fields and menofwumen. FixedUpdate reads
 * input, translates the transform and calls s. moving_android applies whatever lastMove holds to
 * the animators without reading input, and touching the collider named npc1 opens the shop.
 */
using PlayerIOClient;
using UnityEngine;
using UnityEngine.UI;

using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;


public class PlayerController : MonoBehaviour
{
    [Header(" персонажа")]
    public Clients _client;
    public Image_control _Image_control;
    public Npc _npc;
    public Camera _camera;

    public bool isPC, IsMain;

    public Vector3 test;
    public TextMesh NIK;
    public string _nik;

    /// <summary>
    /// Indexes into the Image_control arrays used by Update; menofwumen picks the girl arrays at 1
    /// and the men arrays at 0, and any other value leaves the current controllers in place.
    /// </summary>
    public int menofwumen, hairstyle, clothes, weapon;
    /// <summary>
    /// Compared in Update; when all four hold the same value "медь1" the hairstyle index is forced
    /// to 2.
    /// </summary>
    public string shoulders_id, bib_id, bracers_id, boots_id;

    [Header("---")]
    public float moveSpeed;

    public Animator _hairstyle, _clothes, _weapon, ride1, ride2;

    private bool playerMoving;
    /// <summary>
    /// Joystick direction from the last moving step, sent by s and fed to the animators;
    /// moving_android uses whatever value it holds.
    /// </summary>
    public Vector2 lastMove;
    
    public bool MyBoolean;

    // Start is called before the first frame update
    void Start()
    {
        
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        // Matches on the other collider's GameObject name, so renaming that object in the scene
        // stops the shop from opening.
        if (other.name == "npc1") {
            _npc._npc[0].GetComponent<CanvasGroupActivator>().Activate();
            // inv_start sends a shop_start request carrying the shop's id.
            _client._shop.inv_start();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Controllers are reassigned every frame, so a new hairstyle or clothes index takes effect
        // on the next frame without any extra call; an index past an array's end throws here.
        if (menofwumen == 1)
        {
            _hairstyle.GetComponent<Animator>().runtimeAnimatorController = _Image_control.girl_hairstyle[hairstyle].GetComponent<Animator>().runtimeAnimatorController;
            _clothes.GetComponent<Animator>().runtimeAnimatorController = _Image_control.girl_clothes[clothes].GetComponent<Animator>().runtimeAnimatorController;
        }
        if (menofwumen == 0)
        {
            _hairstyle.GetComponent<Animator>().runtimeAnimatorController = _Image_control.men_hairstyle[hairstyle].GetComponent<Animator>().runtimeAnimatorController;
            _clothes.GetComponent<Animator>().runtimeAnimatorController = _Image_control.men_clothes[clothes].GetComponent<Animator>().runtimeAnimatorController;
        }
        // Runs after the lookups above, so the forced hairstyle 2 shows from the next frame.
        if (shoulders_id == bib_id & bib_id == bracers_id & bracers_id == boots_id & shoulders_id == "медь1") {
            hairstyle = 2;
        }
        // The weapon layer does not depend on menofwumen.
        _weapon.GetComponent<Animator>().runtimeAnimatorController = _Image_control.weapon[weapon].GetComponent<Animator>().runtimeAnimatorController;
    }
    
    public void w () {
        if (!Input.GetKeyDown(KeyCode.W)) {
            if (MyBoolean == true) {
            }
        }
    }

    /// <summary>
    /// Awake runs before Start and any FixedUpdate, so these lookups happen before s or
    /// OnTriggerEnter2D use the references; if no object has the tag, GetComponent is called on
    /// null and throws.
    /// </summary>
    void Awake()
     {
        if(_Image_control == null)
        {
            _Image_control = GameObject.FindGameObjectWithTag("Image_control").GetComponent<Image_control>();
        }
        if(_client == null)
        {
            _client = GameObject.FindGameObjectWithTag("miniyu_tcp").GetComponent<Clients>();
        }
        if(_npc == null)
        {
            // Npc is taken from the same miniyu_tcp-tagged object as Clients.
            _npc = GameObject.FindGameObjectWithTag("miniyu_tcp").GetComponent<Npc>();
        }
     }
    void FixedUpdate()
    {
        // Reset every physics step so the animators stop walking as soon as input falls inside the
        // dead zone.
        playerMoving = false;

            if (IsMain == true & isPC == false)
            {
                // Dead zone of 0.5 on either axis: with Horizontal 0.3 and Vertical 0.7 the check
                // passes on Vertical, and both values, including the 0.3, are applied below.
                if (CrossPlatformInputManager.GetAxis("Horizontal") > 0.5f || CrossPlatformInputManager.GetAxis("Horizontal") < -0.5f || CrossPlatformInputManager.GetAxis("Vertical") > 0.5f || CrossPlatformInputManager.GetAxis("Vertical") < -0.5f)
                {
                    playerMoving = true;
                    // Inside FixedUpdate Time.deltaTime returns the fixed time step, so speed is
                    // moveSpeed units per second.
                    transform.Translate(new Vector3(CrossPlatformInputManager.GetAxis("Horizontal") * moveSpeed * Time.deltaTime, 0f, 0f));
                    transform.Translate(new Vector3(0f, CrossPlatformInputManager.GetAxis("Vertical") * moveSpeed * Time.deltaTime, 0f));
                    
                    // Raw axis values, not normalized; a diagonal of (0.8, 0.8) is stored as is.
                    lastMove = new Vector2(CrossPlatformInputManager.GetAxis("Horizontal"), CrossPlatformInputManager.GetAxis("Vertical"));
                    _hairstyle.SetFloat("LastMoveX", lastMove.x);
                    _hairstyle.SetFloat("LastMoveY", lastMove.y);
                    _hairstyle.SetFloat("MoveX", CrossPlatformInputManager.GetAxis("Horizontal"));
                    _hairstyle.SetFloat("MoveY", CrossPlatformInputManager.GetAxis("Vertical"));

                    _clothes.SetFloat("LastMoveX", lastMove.x);
                    _clothes.SetFloat("LastMoveY", lastMove.y);
                    _clothes.SetFloat("MoveX", CrossPlatformInputManager.GetAxis("Horizontal"));
                    _clothes.SetFloat("MoveY", CrossPlatformInputManager.GetAxis("Vertical"));

                    _weapon.SetFloat("LastMoveX", lastMove.x);
                    _weapon.SetFloat("LastMoveY", lastMove.y);
                    _weapon.SetFloat("MoveX", CrossPlatformInputManager.GetAxis("Horizontal"));
                    _weapon.SetFloat("MoveY", CrossPlatformInputManager.GetAxis("Vertical"));

                    // One network message per physics step while moving.
                    s();
                }
            }

        // For any instance that is not IsMain with isPC false, false is written here every step.
        _hairstyle.SetBool("PlayerMoving", playerMoving);
        _clothes.SetBool("PlayerMoving", playerMoving);
        _weapon.SetBool("PlayerMoving", playerMoving);

        if (playerMoving == false & IsMain == false)
        {
        }
    }
    public void s () 
    {
        // Pipe-separated fields: moving_online, the client's _AndroidIsWindows value, position x
        // and y, then lastMove x and y; floats become text using the current culture.
        _client.Send("moving_online|"+_client._AndroidIsWindows+"|"+transform.position.x+"|"+transform.position.y+"|"+lastMove.x+"|"+lastMove.y);
    }

    /// <summary>
    /// Sets MoveX/MoveY to the same lastMove values as LastMoveX/LastMoveY and marks all three
    /// layers as moving; the transform is not moved.
    /// </summary>
    public void moving_android()
    {
        _hairstyle.SetFloat("LastMoveX", lastMove.x);
        _hairstyle.SetFloat("LastMoveY", lastMove.y);
        _hairstyle.SetFloat("MoveX", lastMove.x);
        _hairstyle.SetFloat("MoveY", lastMove.y);

        _clothes.SetFloat("LastMoveX", lastMove.x);
        _clothes.SetFloat("LastMoveY", lastMove.y);
        _clothes.SetFloat("MoveX", lastMove.x);
        _clothes.SetFloat("MoveY", lastMove.y);

        _weapon.SetFloat("LastMoveX", lastMove.x);
        _weapon.SetFloat("LastMoveY", lastMove.y);
        _weapon.SetFloat("MoveX", lastMove.x);
        _weapon.SetFloat("MoveY", lastMove.y);

        playerMoving = true;

        _hairstyle.SetBool("PlayerMoving", playerMoving);
        _clothes.SetBool("PlayerMoving", playerMoving);
        _weapon.SetBool("PlayerMoving", playerMoving);
    }
}
