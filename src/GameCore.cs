/*
 * Builds the 8 by 35 spawn grid at start for SpawningBehaviour to read through grid.
 */
using UnityEngine;

public class GameCore : MonoBehaviour
{
    public Transform origin;
    public SpawnGrid grid;

    void Start()
    {
        origin = transform;
        grid = new SpawnGrid(origin, 8, 35, 1.56f, 0.6f);
    }

    void Update()
    {
        
    }
}
