using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    public GameTests()
    {
        Engine.scene.Clear();
        Time.deltaTime = 0.1f;
    }

    /// <summary>
    /// The Collider2D matters because Engine.Hit hands the other object's Collider2D to the script,
    /// and that would be null without one.
    /// </summary>
    static GameObject Thing(string tag)
    {
        GameObject thing = new GameObject { tag = tag };
        thing.AddComponent<Collider2D>();
        return thing;
    }

    static GameObject MakeBrick(Stages stage)
    {
        GameObject brick = Thing("Brick");
        BrickTypes kind = ScriptableObject.CreateInstance<BrickTypes>();
        kind.stage = new[] { stage };
        brick.AddComponent<Brick>().BrickType = kind;
        return brick;
    }

    [Fact]
    public void PaddleMovesWithTheHorizontalAxis()
    {
        GameObject paddle = new GameObject();
        paddle.AddComponent<PaddleMovement>();
        Engine.PlayFrame();
        Assert.Equal(0f, paddle.transform.position.x);

        Input.axes["Horizontal"] = 1;
        Engine.PlayFrame();
        // One 0.1-second frame at full axis moves the paddle 1.5 units, a speed of 15 units per
        // second.
        Assert.Equal(1.5f, paddle.transform.position.x, 4);
    }

    [Fact]
    public void BallFliesUpAndBouncesDown()
    {
        GameObject ball = Thing("Ball");
        ball.AddComponent<Ball>();
        Engine.PlayFrame();
        Assert.Equal(0.5f, ball.transform.position.y, 4);

        // The ball is expected to turn downward. It rose 0.5 in 0.1 s, which is 5 units per
        // second, so a 0.2-second frame takes it from 0.5 to -0.5.
        Engine.Collide(ball, Thing("Brick"), new Vector2(0, -1));
        Time.deltaTime = 0.2f;
        Engine.PlayFrame();
        Assert.Equal(-0.5f, ball.transform.position.y, 4);
    }

    [Fact]
    public void BrickTakesItsKindFromItsAsset()
    {
        Brick brick = MakeBrick(null).GetComponent<Brick>();
        brick.BrickType.typeSelect = 1;
        brick.BrickType.toughSelect = 1;
        brick.BrickType.dropSelect = 2;
        Engine.PlayFrame();
        // typeSelect 1, toughSelect 1 and dropSelect 2 are expected to give a medium brick with 2
        // hitpoints and a drop value of 17.5, once the frame has run Start.
        Assert.Equal(("medium", 2, 17.5f), (brick.type, brick.hitpoints, brick.dropping));
    }

    [Fact]
    public void BrickBreaksAfterItsHitpointsAndTheStageCounts()
    {
        Stages stage = ScriptableObject.CreateInstance<Stages>();
        GameObject brick = MakeBrick(stage);
        Engine.PlayFrame();

        // A hit from a Paddle-tagged object leaves the 3 hitpoints and the stage count unchanged,
        // while the three ball hits below break the brick.
        Engine.Collide(Thing("Paddle"), brick, new Vector2(0, -1));
        Assert.Equal(3, brick.GetComponent<Brick>().hitpoints);
        Assert.Equal(0, stage.hitCounter);

        GameObject ball = Thing("Ball");
        for (int hit = 0; hit < 3; hit++)
        {
            Engine.Collide(ball, brick, new Vector2(0, -1));
        }
        Assert.DoesNotContain(brick, Engine.scene);
        Assert.Equal((3, 1), (stage.hitCounter, stage.destroyCounter));
    }

    [Fact]
    public void EverySeventhHitRaisesTheLevel()
    {
        Stages stage = ScriptableObject.CreateInstance<Stages>();
        GameObject[] bricks = { MakeBrick(stage), MakeBrick(stage), MakeBrick(stage) };
        GameObject ball = Thing("Ball");
        Engine.PlayFrame();
        for (int hit = 0; hit < 6; hit++)
        {
            // hit / 3 sends hits 0 to 2 to the first brick, which breaks on the third of them, and
            // hits 3 to 5 to the second brick.
            Engine.Collide(ball, bricks[hit / 3], new Vector2(0, -1));
        }
        Assert.Equal(0, stage.currentLevel);

        Engine.Collide(ball, bricks[2], new Vector2(0, -1));
        Assert.Equal(1, stage.currentLevel);
    }

    [Fact]
    public void GameCoreMakesTheSpawnGrid()
    {
        GameCore core = new GameObject().AddComponent<GameCore>();
        Engine.PlayFrame();
        SpawnGrid grid = core.grid;
        Assert.Equal((8, 35), (grid.gridArray.GetLength(0), grid.gridArray.GetLength(1)));
        Vector3 world = grid.Convert2WorldPos(2, 3);
        Assert.Equal(3.12f, world.x, 4);
        Assert.Equal(1.8f, world.y, 4);

        // Index 8 is one past the first bound and 35 one past the second, and the false flag
        // writes nothing, so all three calls leave every cell at 0.
        grid.SetCell(8, 0, 1, true);
        grid.SetCell(0, 35, 1, true);
        grid.SetCell(0, 0, 1, false);
        Assert.All(grid.gridArray.Cast<int>(), value => Assert.Equal(0, value));
        grid.SetCell(1, 2, 3, true);
        Assert.Equal(3, grid.gridArray[1, 2]);
    }

    [Theory]
    [InlineData(6, false)]
    [InlineData(7, true)]
    public void SpawnerFillsTheTopRowEverySevenDestroyed(int destroyed, bool spawns)
    {
        Stages stage = ScriptableObject.CreateInstance<Stages>();
        GameObject spawnerObject = new GameObject();
        spawnerObject.AddComponent<GameCore>();
        SpawningBehaviour spawner = spawnerObject.AddComponent<SpawningBehaviour>();
        spawner.currentStage = stage;
        for (int i = 0; i < spawner.bricks.Length; i++)
        {
            spawner.bricks[i] = MakeBrick(stage);
        }
        for (int i = 0; i < destroyed; i++)
        {
            stage.CountDestroyed();
        }
        int before = Engine.scene.Count;
        Engine.PlayFrame();
        Assert.Equal(spawns, spawner.nextBrick != null);
        spawner.nextBrick = null;
        Engine.PlayFrame();
        Assert.Null(spawner.nextBrick);

        for (int wave = 0; wave < 100; wave++)
        {
            // However many waves run, only 8 bricks are expected to appear, one for each column of
            // the top row.
            spawner.SpawnBricks();
        }
        GameObject[] added = Engine.scene.Skip(before).ToArray();
        Assert.Equal(8, added.Length);
        foreach (GameObject brick in added)
        {
            Vector3 position = brick.transform.position;
            // Spawned bricks sit at column centres: x = 0.78 gives 0.78 / 1.56 - 0.5 = 0, a whole
            // column index.
            float column = position.x / 1.56f - 0.5f;
            Assert.Equal(20.7f, position.y, 4);
            Assert.Equal(System.MathF.Round(column), column, 4);
            Assert.Equal("Brick", brick.tag);
            Assert.Same(stage, brick.GetComponent<Brick>().BrickType.stage[0]);
        }
    }
}
