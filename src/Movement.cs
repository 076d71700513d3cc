using System.Collections;
using UnityEngine;

public class Movement : MonoBehaviour
{
    //playerin hizi, zipladigindaki ivmesi degerleri girilip
    //baska sayfalarda kullanilabilmesi icin ilgili özelliklere atanmistir
    [SerializeField] private float movespeed;
    [SerializeField] private float jumpForce;
    public float Movespeed { get => movespeed; set => movespeed = value; }
    public float JumpForce { get => jumpForce; set => jumpForce = value; }
    //playerRigidbody sinin tanimlanmasi
    Rigidbody2D playerRigidbody;
    //playerın zeminde mi degil mi oldugunu kontrol etmek icin
    bool grounded = true;
    //playerin platformlar ve sular gibi zemini belirlemek icin kulanilan degisken
    const float k_GroundedRadius = 0f;
    /// <summary>
    /// Raw axis with no smoothing, so keys give exactly -1, 0 or 1.
    /// </summary>
    float moveDirection;
    //playerin baktigi yonun atandigi degisken
    static bool facingRight = true;
    [SerializeField] private LayerMask whatIsGround;
    public LayerMask WhatIsGround { get => whatIsGround; set => whatIsGround = value; }
    public static bool FacingRight { get => facingRight; set => facingRight = value; }

    Vector2 velocity;

    public Animator animator;

    bool playerJumped;

    //halihazirda player
    public Transform playerGraphics;
    public Transform groundCheck;

    //oyunun baslangicinda cagirilan fonksiyon
    void Start()
    {
        //playerRigidBody, Unity sayfasindaki rigidBody2
        playerRigidbody = GetComponent<Rigidbody2D>();
    }
    //her update olusturulursa cagrilan ozellik
    private void Update()
    {
        //yon girdileri
        moveDirection = Input.GetAxisRaw("Horizontal");

        //playerın zemindemi kontrol edilmesi
        if (Physics2D.OverlapCircle(groundCheck.position, k_GroundedRadius, whatIsGround))
        {
            grounded = true;

        }
        else { grounded = false; }

        //zemindeyken bosluga basilirsa ziplamasi
        if (Input.GetKeyDown(KeyCode.Space) && grounded && !playerJumped)
        {
            // playerJumped blocks another start until the coroutine clears it, so a second Space
            // press while still touching ground is ignored.
            StartCoroutine(PlayerJump());
        }

        //eger player hic yurumuyorsa 
        if (moveDirection == 0 && !grounded)
        {
            //platformdan düserken havada sabit kalması
            playerRigidbody.velocity = new Vector2(0, playerRigidbody.velocity.y);
        }
        //player hareket ediyorsa
        if (moveDirection != 0)
        {
            //normal konumundan X e gore v2 kadar yukarı cıkması
            Vector2 moveVel = new Vector2(0, playerRigidbody.velocity.y);
            //ve saga gidecekse sağa hareket etmesi icin
            moveVel += Vector2.right * moveDirection * movespeed;

            // Horizontal speed is replaced, not added: input 1 with movespeed 5 gives x = 5, while
            // y keeps the value gravity produced.
            playerRigidbody.velocity = moveVel;
        }

        //player sola bakıyorsa ve saga gidiyorsa
        if (moveDirection > 0 && !facingRight)
        {
            //o yöne dönsün
            Flip();
        }
        //player sağa bakıyorsa ve sola gidiyorsa
        if (moveDirection < 0 && facingRight)
        {
            //o yöne dönsün
            Flip();
        }
    }
    //fiziksel hesaplamaların yapıldıgı ok clock
    private void FixedUpdate()
    {
        //player yürürken yürüyor animasyonu çalışsın
        animator.SetFloat("Speed", playerRigidbody.velocity.magnitude);
    }

    void MovePlayer(float mD)
    {
        //movedirectiona gore yön çeviriliyor
        if (mD > 0 && !FacingRight)
        {
            Flip();
        }
        if (mD < 0 && FacingRight)
        {
            Flip();
        }

        playerRigidbody.MovePosition(new Vector2(playerRigidbody.position.x + .1f, playerRigidbody.position.y));

        playerRigidbody.velocity = new Vector2(mD * movespeed * Time.deltaTime, playerRigidbody.velocity.y);
    }

    /// <summary>
    /// The jump sets velocity outright after the frame ends, zeroing x; the flag stays true for
    /// half a second afterwards.
    /// </summary>
    IEnumerator PlayerJump()
    {
        //playerin zipladıgını belirten bool degisken
        playerJumped = true;
        //playerin tam havalanana kadar beklemesi
        yield return new WaitForEndOfFrame();
        //sonrasında ziplamasini saglayan vectorun atanması
        playerRigidbody.velocity = new Vector2(0, jumpForce);
        //yarım saniye bekle
        yield return new WaitForSeconds(0.5f);
        //playerin ziplama fonksiyonunu bitirmesi
        playerJumped = false;
    }
    //playerin yönünün değiştirilmesi
    void Flip()
    {
        //baktığı yönün değiştirilip
        FacingRight = !FacingRight;


        // Only playerGraphics is mirrored; the scale of this transform is left unchanged.
        Vector3 scaler = playerGraphics.localScale;
        scaler.x *= -1;
        playerGraphics.localScale = scaler;

        //ve fare ile ters yönteki yere yucu yönelmesi
        Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        Vector3 difference = mousePosition - transform.position;
        difference.Normalize();

    }

}
