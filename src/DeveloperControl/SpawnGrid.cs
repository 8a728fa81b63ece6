/*
 * Grid of integer cells recording which brick type fills each spawn slot, with conversions between
 * cell indices and world positions. The constructor sizes the array and draws its lines in the
 * scene view; SetCell writes only for in-range indices when canSpawn is true, and its
 * world-position overload converts first, then delegates.
 */
using UnityEngine;

public class SpawnGrid
{
    private int width;
    private int height;
    public int[,] gridArray;
    public float cellHeight;
    public float cellWidth;

    public SpawnGrid(Transform origin, int width, int height, float cellWidth, float cellHeight)
    {
        this.width = width;
        this.height = height;
        // Cells start at 0, which SpawningBehaviour treats as a free cell.
        gridArray = new int[width, height];
        this.cellWidth = cellWidth;
        this.cellHeight = cellHeight;
        Debug.Log("Grid has size of: " + width + " by " + height);
        Debug.Log("Array has size of: " + gridArray.GetLength(0) + " | " + gridArray.GetLength(1));

        for (int m = 0; m < gridArray.GetLength(0); m++)
        {
            for (int n = 0; n < gridArray.GetLength(1); n++)
            {
                // Each cell draws its bottom edge red and left edge yellow for 100 seconds; the
                // top and right borders follow the loop.
                Debug.DrawLine(Convert2WorldPos(m, n), Convert2WorldPos(m + 1, n), Color.red, 100);
                Debug.DrawLine(Convert2WorldPos(m, n), Convert2WorldPos(m, n + 1), Color.yellow, 100);
            }
        }

        Debug.DrawLine(Convert2WorldPos(0, height), Convert2WorldPos(width, height), Color.red, 100);
        Debug.DrawLine(Convert2WorldPos(width, 0), Convert2WorldPos(width, height), Color.yellow, 100);
    }

    public Vector3 Convert2WorldPos(int x, int y)
    {
        // With 1.56 by 0.6 cells, cell (2,3) maps to (3.12, 1.8, 0) from world origin.
        return new Vector3(x * cellWidth, y * cellHeight);
    }

    public void Convert2GridPos(Vector3 worldPos, out int x, out int y)
    {
        x = Mathf.FloorToInt(worldPos.x / cellWidth + cellWidth * 0.5f);
        y = Mathf.FloorToInt(worldPos.y / cellHeight + cellHeight * 0.5f);
    }

    public void SetCell(int x, int y, int typeValue, bool canSpawn)
    {
        // Out-of-range indices are ignored, so any world point can be passed.
        if(x >= 0 && y >= 0  && x < width && y < height)
        {
            if(canSpawn == true)
            {
                gridArray[x, y] = typeValue;
            }
        }
    }

    public void SetCell(Vector3 worldPos, int typeValue, bool canSpawn)
    {
        int x;
        int y;
        Convert2GridPos(worldPos, out x, out y);
        SetCell(x, y, typeValue, canSpawn);
    }
}
