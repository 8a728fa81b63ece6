/*
 * Slides the paddle by the horizontal input axis times moveSpeed and frame time, translating only
 * while the axis is nonzero.
 */
using UnityEngine;

public class PaddleMovement : MonoBehaviour
{
    [SerializeField] float moveSpeed = 15f;
    private Vector2 moveDirection;

    void Start()
    {
        
    }

    void Update()
    {
        moveDirection.Set(Input.GetAxis("Horizontal") * moveSpeed * Time.deltaTime, 0);

        if (Input.GetAxis("Horizontal") == 0)
        {

        } 
        else 
        {
            transform.Translate(moveDirection);
        }
    }
}
