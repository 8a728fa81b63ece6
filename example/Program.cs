// The start: does the part that Unity's scene and inspector would do, then plays frames through the stand-in.
using System.Linq;
using UnityEngine;

Time.deltaTime = 0.02f;
Stages stage = ScriptableObject.CreateInstance<Stages>();

GameObject spawner = new GameObject("Spawner");
spawner.AddComponent<GameCore>();
SpawningBehaviour spawning = spawner.AddComponent<SpawningBehaviour>();
spawning.currentStage = stage;
// Each prefab gets its own BrickTypes asset whose typeSelect is its slot number. Every new
// GameObject is added to Engine.scene, so the prefabs are in the scene as well.
for (int i = 0; i < spawning.bricks.Length; i++)
{
    GameObject prefab = new GameObject("Brick " + i) { tag = "Brick" };
    prefab.AddComponent<Collider2D>();
    BrickTypes kind = ScriptableObject.CreateInstance<BrickTypes>();
    kind.stage = new[] { stage };
    kind.typeSelect = i;
    prefab.AddComponent<Brick>().BrickType = kind;
    spawning.bricks[i] = prefab;
}

GameObject paddle = new GameObject("Paddle");
paddle.AddComponent<PaddleMovement>();
GameObject ball = new GameObject("Ball") { tag = "Ball" };
ball.AddComponent<Ball>();
ball.AddComponent<BallMods>();
ball.AddComponent<Collider2D>();

GameObject[] row = new GameObject[7];
for (int i = 0; i < row.Length; i++)
{
    // i % bricks.Length cycles through the prefabs. The copies are spaced 1.56 units apart at y =
    // 10.
    row[i] = Object.Instantiate(spawning.bricks[i % spawning.bricks.Length], new Vector3(i * 1.56f, 10), default);
}

Input.axes["Horizontal"] = 1;
for (int frame = 0; frame < 10; frame++)
{
    Engine.PlayFrame();
}
Input.axes["Horizontal"] = 0;
Debug.Log("Paddle at x = " + paddle.transform.position.x);
Debug.Log("Ball at y = " + ball.transform.position.y);

foreach (GameObject brick in row)
{
    Brick script = brick.GetComponent<Brick>();
    Debug.Log("Ball hits a " + script.type + " brick of " + script.hitpoints + " hitpoints");
    // Each pass plays a frame and then hits the brick from below with the ball. The loop ends only
    // when the brick is removed from Engine.scene.
    while (Engine.scene.Contains(brick))
    {
        Engine.PlayFrame();
        Engine.Collide(ball, brick, new Vector2(0, -1));
    }
}

// New objects are appended to Engine.scene, so Skip(before) lists only what the next five frames
// create.
int before = Engine.scene.Count;
for (int frame = 0; frame < 5; frame++)
{
    Engine.PlayFrame();
}
Debug.Log("Stage: " + stage.hitCounter + " hits, " + stage.destroyCounter + " destroyed, level " + stage.currentLevel);
Debug.Log("Bricks added by the spawner: " + Engine.scene.Skip(before).Count());
