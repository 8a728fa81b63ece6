/*
 * Moves the ball at a fixed velocity each frame and, on a collision, mirrors that velocity about
 * the first contact normal.
 */
using UnityEngine;

public class Ball : MonoBehaviour
{
    [SerializeField] float ballSpeed = 5f;

    private BallMods ballModifiers;
    private Vector2 ballDirection;
    private Vector2 collisionNormal;

    void Start()
    {
        ballModifiers = GetComponent<BallMods>();
        // Velocity comes from the object's up axis at start, scaled by ballSpeed.
        ballDirection = transform.up * ballSpeed;
    }

    void Update()
    {
        transform.Translate(ballDirection * Time.deltaTime);
    }

    void OnCollisionEnter2D(Collision2D collision)
    {

        if(collision is not null)
        {
            collisionNormal = collision.contacts[0].normal;
            // Reflect keeps length, so speed stays ballSpeed: (0,5) against normal (0,-1) becomes
            // (0,-5).
            ballDirection = Vector2.Reflect(ballDirection, collisionNormal);
        }

        if (collision.collider.CompareTag("Brick"))
        {
            
        }
    }
}
