/*
 * Brick whose stats come from a shared BrickTypes asset; each hit by an object tagged Ball lowers
 * hitpoints and is counted on the selected Stages asset, which also counts the brick's destruction
 * at zero.
 */
using UnityEngine;

public class Brick : MonoBehaviour
{
    public BrickTypes BrickType;
    public string type;
    public int hitpoints;
    public float dropping;

    void Start()
    {
        // Values are picked by the asset's selector indices, so bricks sharing one asset get the
        // same stats.
        type = BrickType.brickType[BrickType.typeSelect];
        hitpoints = BrickType.toughness[BrickType.toughSelect];
        dropping = BrickType.dropChance[BrickType.dropSelect];
    }

    
    void Update()
    {
        
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag == "Ball")
        {
            hitpoints--;
            BrickType.stage[BrickType.stageSelect].CountHits();

            if (hitpoints <= 0)
            {
                hitpoints = 0;
                BrickType.stage[BrickType.stageSelect].CountDestroyed();
                Destroy(gameObject);
            }
        }
    }


}
