/*
 * Fills empty cells in the top row of GameCore's grid with random bricks whenever the stage's
 * destroy count reaches a nonzero multiple of 7. Update remembers the count it last spawned at, so
 * each multiple triggers once.
 */
using UnityEngine;

public class SpawningBehaviour : MonoBehaviour
{
    public GameObject[] bricks = new GameObject[4];
    public GameObject nextBrick;
    private int randoMin = 0;
    private int randoMax = 4;

    public Stages currentStage;
    private GameCore Core;

    public bool canSpawn = false;
    private int spawnedAt;

    void Start()
    {
        // GameCore must share this object; its grid is built in GameCore.Start.
        Core = GetComponent<GameCore>();
    }

    void Update()
    {
        if (currentStage.destroyCounter % 7 == 0 && currentStage.destroyCounter != 0 && currentStage.destroyCounter != spawnedAt)
        {
            spawnedAt = currentStage.destroyCounter;
            for (int i = 0; i < 1; i++)
            {
                SpawnBricks();
            }
        }
    }

    public int SpawnBricks()
    {

        for (int i = 0; i < Core.grid.gridArray.GetLength(0); i++)
        {
            int randBricks = Random.Range(randoMin, randoMax);
            int randCan = Random.Range(1, 100);
            nextBrick = bricks[randBricks];

            // Range(1, 100) gives 1 to 99, so 19 of 99 draws allow a brick.
            if (randCan % 5 == 0)
            {
                canSpawn = true;
                if (canSpawn == true && Core.grid.gridArray[i, 34] == 0)
                {
                    
                    // Row 34 is the top of the 35-row grid; storing index plus one keeps types
                    // distinct from 0.
                    Core.grid.SetCell(i, 34, randBricks + 1, canSpawn);
                    Debug.Log("'i' is currently at: " + i);
                    Debug.Log("gridArray has value: " + Core.grid.gridArray[i, 34] + " at column " + i + " in row 35");

                    // Half a cell centres it: column 2 gives (3.9, 20.7).
                    Vector3 gridPos = Core.grid.Convert2WorldPos(i, 34) + new Vector3(Core.grid.cellWidth, Core.grid.cellHeight) * .5f;
                    Instantiate(nextBrick, gridPos, transform.rotation);
                    canSpawn = false;
                    
                }
            } 
            else
            {
                canSpawn = false;
            }
            
            
        }
        return 0;
    }
}
