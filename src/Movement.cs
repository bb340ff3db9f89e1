/*
 * Pushes a Rigidbody2D sideways with impulses from the P1LR axis, clamps horizontal speed to plus
 * or minus maxSpeed, and cuts speed when the input is released.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{
    public float maxSpeed;
    Rigidbody2D rigid;
    void Awake()
    {
        rigid = GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {
       float h = Input.GetAxisRaw("P1LR");
       rigid.AddForce(Vector2.right * h, ForceMode2D.Impulse);
       
       // With maxSpeed 5, a horizontal velocity of 6.2 becomes 5 and -7 becomes -5, while vertical
       // speed is left unchanged.
       if (rigid.velocity.x > maxSpeed)
        rigid.velocity = new Vector2(maxSpeed, rigid.velocity.y);
       else if(rigid.velocity.x < maxSpeed * (-1))
        rigid.velocity = new Vector2(maxSpeed * (-1), rigid.velocity.y);
    }

    void Update()
    {
       if(Input.GetButtonUp("P1LR")) //버튼을 손에서 땠을때 이런 기능을 가능하게해줍니다
        {
            rigid.velocity = new Vector2(rigid.velocity.normalized.x * 0.5f, rigid.velocity.y);

        }
     }
}
