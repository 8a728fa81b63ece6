/*
 * Asset counting hits and destroyed bricks for a stage; every seventh hit raises the level and
 * runs the per-level modifier switch. SpawningBehaviour reads destroyCounter, and since the
 * counters live on a shared asset, every brick referencing it adds to the same totals.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Stage#", menuName = "ScriptableObjects/Stage Levels", order = 1)]
public class Stages : ScriptableObject
{
    public int stageRequirement;
    public int hitCounter;
    public int destroyCounter;
    public int currentLevel;
    public Ball ball;
    public BallMods[] ballModifiers;

    public int CountHits()
    {
        hitCounter++;
        // Hits 7, 14 and 21 raise the level from 0 to 1, 2 and 3.
        if (hitCounter % 7 == 0)
        {
            RaiseLevel();
            ApplyStageModifiers();
        }
        return hitCounter;
    }

    public int CountDestroyed()
    {
        destroyCounter++;
        return destroyCounter;
    }

    void RaiseLevel()
    {
        Debug.Log("Level raised at " + hitCounter + "!");
        currentLevel++;
    }

    void ApplyStageModifiers()
    {
        switch(currentLevel)
        {
            case 0:
                break;

            case 1:
                break;

            case 2:
                break;

            case 3:
                break;

            case 4:
                break;

            case 5:
                break;

            case 6:
                break;

            case 7:
                break;

            case 8:
                break;
        }
    }
}
