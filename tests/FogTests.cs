/*
 * Checks the fog-of-war code on the stubbed engine. Most tests build a grid, map, viewers, walls
 * or movers through FogScene and Build, advance frames with Host.Step, Build.Run or StepUntil, and
 * read the outcome from FogScene.Draw, FogTexture.IsVisible, the grid's map data or the map's
 * material; others call a calculator or a FogTexture directly and compare with hand-worked
 * numbers. The expected cells fit a ten-cell grid of one-unit cells from -5 to 5, indexed z * 10 +
 * x, drawn with z 9 as the top row. Viewer passes run off the test thread, so tests poll with
 * StepUntil, call renderNow, or wait on Map.inst.lockObj.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class FogTests : SceneTest
{
    private static FogCharacter Viewer(Vector3 position, float radius)
    {
        var viewer = FogScene.CreateViewer("Viewer", position, radius);
        viewer.gameObject.SetActive(true);
        return viewer;
    }

    /// <summary>
    /// Gives the wall a BoxCollider of the given size and an ObstractGrid; the obstacle tests below
    /// expect every cell the box overlaps to be marked, a cell that only touches the box's edge
    /// excluded.
    /// </summary>
    private static GameObject Wall(Vector3 position, Vector3 size)
    {
        var wall = Build.Object("Wall", position);
        Build.Add<BoxCollider>(wall).size = size;
        Build.Add<ObstractGrid>(wall);
        wall.SetActive(true);
        return wall;
    }

    /// <summary>
    /// Every caller gets a 10 by 10 grid; the returned material is where _MainTex, _Blend and
    /// _WorldToFogWar are read back.
    /// </summary>
    private static Material Scene(Map.viewType viewType = Map.viewType.simple)
    {
        FogScene.CreateGrid(10);
        FogScene.CreateMap(viewType, out var material);
        return material;
    }

    [Fact]
    public void GridSizesTheMapAndConvertsPositionsAndCells()
    {
        var grid = FogScene.CreateGrid(10);
        Assert.Equal((10, 10), (grid.xNum, grid.zNum));
        // The expected values fit one-unit cells starting at -5: -4.5 + 5 floors to cell x 0 and
        // 2.3 + 5 to z 7.
        Assert.Equal(new Vector3(0, 0, 7), grid.getGirdByPos(new Vector3(-4.5f, 0, 2.3f)));
        // Positions outside the grid are expected to give out-of-range cells, -1 and 10 here, not
        // clamped ones.
        Assert.Equal(new Vector3(-1, 0, 10), grid.getGirdByPos(new Vector3(-5.5f, 0, 5)));
        // Cell (1, 0) centres at -5 + 1 + 0.5 = -3.5 on x and -5 + 0 + 0.5 = -4.5 on z.
        Assert.Equal(new Vector3(-3.5f, 0, -4.5f), grid.getCenterPos(1, 0));
        // Indices run along x first: x 3, z 2 gives 2 * 10 + 3 = 23.
        Assert.Equal(23, grid.getIndex(3, 2));
        grid.setMapData(23, 1);
        Assert.Equal(1, grid.getMapData(23));

        var go = Build.Object("Coarse");
        var coarse = Build.Add<FogOfWarGrid>(go);
        coarse.gridSize = 3;
        coarse.xSize = 10;
        coarse.zSize = 4;
        go.SetActive(true);
        // A cell size of 3 over 10 by 4 units rounds up to 4 by 2 cells, as 10 / 3 and 4 / 3 are
        // about 3.3 and 1.3.
        Assert.Equal((4, 2), (coarse.xNum, coarse.zNum));
    }

    [Fact]
    public void SimpleFogRevealsACircleRoundTheViewerThroughTheUpdateCycle()
    {
        var material = Scene();
        Viewer(new Vector3(-2, 0, 1), 3);

        // Polls frames until the worker's first pass reaches the drawing.
        StepUntil(() => FogScene.Draw().Contains("."));

        // The material is expected to hold the fog texture object itself, not a copy.
        Assert.Same(FogOfWarGrid.inst.fogTextrue.texture, material.GetTexture("_MainTex"));
        // The viewer at (-2, 1) is in cell (3, 6); with radius 3, cells 2 away on both axes pass
        // 2² + 2² = 8 < 9, while 3 straight out gives 9 and is left out, so a 5 by 5 square shows
        // in rows z 8 to 4 and columns x 1 to 5.
        Assert.Equal(string.Join("\n", "~~~~~~~~~~", "~.....~~~~", "~.....~~~~", "~.....~~~~", "~.....~~~~", "~.....~~~~",
            "~~~~~~~~~~", "~~~~~~~~~~", "~~~~~~~~~~", "~~~~~~~~~~", ""), FogScene.Draw().Replace("\r", ""));
    }

    [Fact]
    public void AdvancedFogKeepsTheCellsBehindAWallInFog()
    {
        Scene(Map.viewType.advance);
        // The wall spans x -1.5 to 1.5 and z 1 to 2, so x cells 3 to 6 in z row 6, drawn as '#';
        // the viewer stands below it in cell (5, 4).
        Wall(new Vector3(0, 0, 1.5f), new Vector3(3, 1, 1));
        Viewer(new Vector3(0, 0, -1), 4);
        Host.Step(1 / 30f);

        Map.inst.renderNow();

        // Rows z 7 to 9, behind the wall, are expected to stay fog.
        Assert.Equal(string.Join("\n", "~~~~~~~~~~", "~~~~~~~~~~", "~~~~~~~~~~", "~~.####..~", "~.........", "~.........",
            "~.........", "~~.......~", "~~.......~", "~~~~...~~~", ""), FogScene.Draw().Replace("\r", ""));
    }

    [Fact]
    public void RenderNowShowsAWholePassAtOnceFullyBlended()
    {
        var material = Scene();
        Viewer(new Vector3(0, 0, 0), 2);
        Host.Step(1 / 30f);

        // renderNow is expected to finish the pass and set _Blend to 1 with no further frames.
        Map.inst.renderNow();

        Assert.Equal(1, material.GetFloat("_Blend"));
        Assert.True(FogOfWarGrid.inst.fogTextrue.IsVisible(5, 5));
        // Radius 2 round cell (5, 5) lights only x 4 to 6 in a row, since 2² = 4 is not below 4.
        Assert.Contains("~~~~...~~~", FogScene.Draw());
    }

    [Fact]
    public void ViewerIsFollowedAcrossCellsUntilDelayDieRemovesIt()
    {
        Scene();
        Viewer(new Vector3(-3, 0, -3), 2);
        var viewer = FogScene.CreateViewer("Mortal", new Vector3(0, 0, 0), 2);
        Build.Add<DelayDie>(viewer.gameObject).time = 1;
        viewer.gameObject.SetActive(true);
        Host.Step(1 / 30f);
        // Moving from cell (5, 5) to (8, 5) must carry the lit disc along, leaving (5, 5) in fog.
        viewer.transform.position = new Vector3(3, 0, 0);
        Host.Step(1 / 30f);

        Map.inst.renderNow();
        Assert.True(FogOfWarGrid.inst.fogTextrue.IsVisible(8, 5));
        Assert.False(FogOfWarGrid.inst.fogTextrue.IsVisible(5, 5));

        // One second lets DelayDie, set to 1, remove the viewer; its cell (8, 5) must then be fog
        // while the other viewer's (2, 2) stays lit.
        Build.Run(1);
        Map.inst.renderNow();
        Assert.False(FogOfWarGrid.inst.fogTextrue.IsVisible(8, 5));
        Assert.True(FogOfWarGrid.inst.fogTextrue.IsVisible(2, 2));
    }

    /// <summary>
    /// Holds each viewer's pass on the worker until the test lets it go.
    /// </summary>
    private class HeldCalcFog : SimpleCalcFog
    {
        public readonly System.Threading.SemaphoreSlim Entered = new System.Threading.SemaphoreSlim(0);
        public readonly System.Threading.SemaphoreSlim Go = new System.Threading.SemaphoreSlim(0);

        /// <summary>
        /// Because this blocks until Go is released, calcFogWar must be running on a thread other
        /// than the test's, or the test would hang.
        /// </summary>
        public override void calcFogWar(Vector3 pos, float radius)
        {
            Entered.Release();
            Go.Wait();
            base.calcFogWar(pos, radius);
        }
    }

    [Fact]
    public void ViewerRemovedDuringAPassLeavesTheOthersInIt()
    {
        Scene();
        var first = Viewer(new Vector3(-3, 0, -3), 2);
        Viewer(new Vector3(3, 0, 3), 2);
        StepUntil(() => FogOfWarGrid.inst.fogTextrue.IsVisible(2, 2) && FogOfWarGrid.inst.fogTextrue.IsVisible(8, 8));
        var held = new HeldCalcFog();
        // Swapped while holding Map.inst.lockObj, so the change does not land in the middle of a
        // pass that holds that lock.
        lock (Map.inst.lockObj)
        {
            Map.inst.calcUnit = held;
        }
        Map.inst.forceUpdate();

        // Waits until the first held pass has begun before a viewer is removed.
        StepUntil(() => held.Entered.CurrentCount > 0);
        first.Die();
        // Two releases, one per viewer the pass started with, so the worker is not left waiting
        // even though the first viewer has died.
        held.Go.Release(2);
        // The empty lock can only be entered once the worker has let go of lockObj, so the
        // assertion sees the finished pass.
        lock (Map.inst.lockObj)
        {
        }

        // The surviving viewer's cell (8, 8) must still be lit after the other died mid-pass.
        Assert.True(FogOfWarGrid.inst.fogTextrue.IsVisible(8, 8));
    }

    [Fact]
    public void FogAgentHidesItsRendererInFogAndShowsItInSight()
    {
        Scene();
        Viewer(new Vector3(0, 0, 0), 2);
        // (0.5, 0.5) is cell (5, 5), inside the viewer's radius-2 disc, so the renderer is
        // expected on.
        var enemy = Build.Object("Enemy", new Vector3(0.5f, 0, 0.5f));
        var renderer = Build.Add<Renderer>(enemy);
        Build.Add<FogAgent>(enemy);
        enemy.SetActive(true);
        Host.Step(1 / 30f);
        Map.inst.renderNow();

        Build.Run(0.2f);
        Assert.True(renderer.enabled);

        // (3.5, 3.5) is cell (8, 8): 3² + 3² = 18 is far past 2² = 4, so the agent should hide the
        // renderer.
        enemy.transform.position = new Vector3(3.5f, 0, 3.5f);
        Build.Run(0.2f);
        Assert.False(renderer.enabled);
    }

    [Fact]
    public void ObstractGridMarksItsCellsAndMarksThemAnewAfterMovingMoveLimit()
    {
        Scene();
        // The box spans x -1.5 to 1.5 and z -1 to 1, giving x cells 3 to 6 and z cells 4 and 5; z
        // cell 6 only touches the box at z 1 and is not marked.
        var wall = Wall(new Vector3(0, 0, 0), new Vector3(3, 1, 2));
        Host.Step(1 / 30f);
        Assert.Equal(new[] { 43, 44, 45, 46, 53, 54, 55, 56 }, Obstacles());

        // At x 0.4 the box spans -1.1 to 1.9, still cells 3 to 6, so the marks are expected
        // unchanged.
        wall.transform.position = new Vector3(0.4f, 0, 0);
        Host.Step(1 / 30f);
        Assert.Equal(new[] { 43, 44, 45, 46, 53, 54, 55, 56 }, Obstacles());

        // At x 1 the box spans -0.5 to 2.5, cells 4 to 7, and the old x 3 column must be cleared.
        wall.transform.position = new Vector3(1, 0, 0);
        Host.Step(1 / 30f);
        Assert.Equal(new[] { 44, 45, 46, 47, 54, 55, 56, 57 }, Obstacles());
    }

    [Fact]
    public void MovedObstacleClearsOnlyTheCellsItSet()
    {
        Scene();
        // This one-unit wall covers only cells 54 and 55, which the wider wall covers too.
        Wall(new Vector3(0, 0, 0.5f), new Vector3(1, 1, 1));
        var wall = Wall(new Vector3(0, 0, 0.5f), new Vector3(3, 1, 1));
        Host.Step(1 / 30f);
        Assert.Equal(new[] { 53, 54, 55, 56 }, Obstacles());

        // At z 2.5 the wide wall spans z 2 to 3, cell row 7 only; its old row 53 to 56 is cleared
        // except 54 and 55, still set by the small wall.
        wall.transform.position = new Vector3(0, 0, 2.5f);
        Host.Step(1 / 30f);
        Assert.Equal(new[] { 54, 55, 73, 74, 75, 76 }, Obstacles());
    }

    /// <summary>
    /// Indices of cells whose map data is 1, in ascending order.
    /// </summary>
    private static int[] Obstacles()
    {
        return Enumerable.Range(0, 100).Where(i => FogOfWarGrid.inst.getMapData(i) == 1).ToArray();
    }

    [Fact]
    public void MoversPatrolWanderAndGoWhereTheyAreSent()
    {
        var patrol = Build.Object("Patrol");
        Build.Add<MoveAgent>(patrol);
        var wanderer = Build.Object("Wanderer");
        var agent = Build.Add<NavMeshAgent>(wanderer);
        Build.Add<NavAI>(wanderer);
        var sent = Build.Object("Sent");
        Build.Add<NavMeshAgent>(sent);
        var navAgent = Build.Add<NavAgent>(sent);
        patrol.SetActive(true);
        wanderer.SetActive(true);
        sent.SetActive(true);

        // The sent mover is expected to end exactly on its target within five seconds; the patrol
        // and the wanderer are only held to ranges.
        navAgent.goTo(new Vector3(3, 0, 4));
        Build.Run(5);
        Assert.InRange(patrol.transform.position.z, 2.9f, 3.1f);
        var firstStop = wanderer.transform.position;
        Assert.InRange(firstStop.x, -4, 4);
        Assert.InRange(firstStop.z, -4, 4);
        Assert.Equal(new Vector3(3, 0, 4), sent.transform.position);

        // After one more second the patrol is expected near z 2 and the wanderer away from its
        // first stop.
        Build.Run(1);
        Assert.InRange(patrol.transform.position.z, 1.9f, 2.1f);
        Assert.NotEqual(firstStop, wanderer.transform.position);
    }

    [Fact]
    public void FogWarEffectHandsItsWorldToFogMatrixToItsMaterial()
    {
        FogScene.CreateGrid(20).transform.position = new Vector3(10, 0, 20);
        FogScene.CreateMap(Map.viewType.simple, out var material);
        Host.Step(1 / 30f);

        var matrix = material.GetMatrix("_WorldToFogWar");
        // The 0.1 on x and z scales world units into fog coordinates, and the offsets 1 and 2
        // equal that scale times the grid's x 10 and z 20.
        Assert.Equal((0.1f, 1f, 0.1f, 2f, 1f), (matrix.m00, matrix.m03, matrix.m12, matrix.m13, matrix.m33));
    }

    [Fact]
    public void RendererExtensionsCountTheCornersACameraSees()
    {
        var go = Build.Object("Camera", new Vector3(0, 0, -10));
        var camera = Build.Add<Camera>(go);
        go.SetActive(true);
        // Passing typeof(RectTransform) makes the transform a RectTransform, which gives the label
        // a size.
        var rect = (RectTransform)new GameObject("Label", typeof(RectTransform)).transform;
        rect.sizeDelta = new Vector2(4, 2);

        Assert.True(rect.IsFullyVisibleFrom(camera));
        // Moved right until only part of the 4-wide label is in view, two of its four corners are
        // expected visible, which still counts as visible.
        rect.position = new Vector3(10.26f, 0, 0);
        Assert.Equal(2, rect.CountCornersVisibleFrom(camera));
        Assert.True(rect.IsVisibleFrom(camera));
        // At x 20 no corner is expected in view.
        rect.position = new Vector3(20, 0, 0);
        Assert.False(rect.IsVisibleFrom(camera));
    }

    [Fact]
    public void AdvancedFloodFlagsOnlyTheCellsInLineOfSight()
    {
        var grid = FogScene.CreateGrid(10);
        // Index 56 is cell (6, 5), right next to the viewer's cell (5, 5) on x.
        grid.setMapData(56, 1);
        var calc = new AdvanceCalcFog();

        calc.calcFogWar(new Vector3(0, 0, 0), 3);
        var seen = Flagged();
        // The wall cell itself and open cells round it are expected lit; (7, 5) and (8, 5) behind
        // the wall, and (5, 9) four cells out past radius 3, are not.
        Assert.Subset(seen, new HashSet<(int, int)> { (6, 5), (7, 6), (5, 8), (2, 5) });
        Assert.Empty(seen.Intersect(new[] { (7, 5), (8, 5), (5, 9) }));

        System.Array.Clear(grid.fogTextrue.hasArrived, 0, 100);
        // Neither a viewer standing in the wall cell (6, 5) nor one outside the grid in cell (-1,
        // 5) may flag anything.
        calc.calcFogWar(new Vector3(1.5f, 0, 0.5f), 3);
        calc.calcFogWar(new Vector3(-6, 0, 0), 3);
        Assert.Empty(Flagged());
    }

    [Fact]
    public void BlurWeighsTheNeighboursAndRaisesRToG()
    {
        // A 5 by 5 fog with one red value, 0.9 at index 4, to check that R is never lowered to a
        // smaller G.
        var fog = FogScene.CreateGrid(5).fogTextrue;
        fog.colorBuff[4].r = 0.9f;
        // g is reset before each of two blurs, so both passes should produce the same single-blur
        // values.
        for (var pass = 0; pass < 2; pass++)
        {
            for (var i = 0; i < fog.colorBuff.Length; i++)
            {
                fog.colorBuff[i].g = 0;
            }
            fog.colorBuff[12].g = 1;
            fog.colorBuff[0].g = 1;
            fog.blurFog();
        }

        // The weights are 0.2 for the cell, 0.15 for each side neighbour such as 17 in the next
        // row, and 0.05 for each corner neighbour such as 18, together 0.2 + 4 * 0.15 + 4 * 0.05 =
        // 1.
        Assert.Equal(0.2f, fog.colorBuff[12].g, 5);
        Assert.Equal(0.15f, fog.colorBuff[17].g, 5);
        Assert.Equal(0.05f, fog.colorBuff[18].g, 5);
        // Corner 0 gets 0.55 if off-grid neighbours read as the nearest edge cell: itself on both
        // outer sides, 2 * 0.15, and on one diagonal, 0.05, plus its own 0.2.
        Assert.Equal(0.55f, fog.colorBuff[0].g, 5);
        // R rises to G at index 12, while index 4 keeps 0.9 because its blurred G is lower.
        Assert.Equal(fog.colorBuff[12].g, fog.colorBuff[12].r);
        Assert.Equal(0.9f, fog.colorBuff[4].r);
        Assert.NotSame(fog.colorBuff, fog.blurBuff);
    }

    [Fact]
    public void CellsAreStoredMirroredOnBothAxes()
    {
        // 4 by 3 cells are stored reversed on both axes: cell (x, z) sits at (3 - x) + (2 - z) *
        // 4, so (0, 0) lands at 11.
        var fog = new FogTexture(4, 3);
        fog.setFlag(0, 0);
        Assert.Equal(1, fog.hasArrived[11]);

        // A g of 0.31 is expected to count as visible.
        fog.colorBuff[11].g = 0.31f;
        // Index 4 is where (-1, 2) would land by the same formula, 4 + 0 * 4, so IsVisible must
        // reject x -1 by range rather than read that slot.
        fog.colorBuff[4].g = 1;
        Assert.True(fog.IsVisible(0, 0));
        Assert.False(fog.IsVisible(-1, 2));
    }

    [Fact]
    public void PassBlendsBFromTheOldGAndOneWithoutFlagsUploadsNothing()
    {
        Scene();
        var fog = FogOfWarGrid.inst.fogTextrue;
        // Cell (5, 5) is stored at (9 - 5) + (9 - 5) * 10 = 44.
        fog.setFlag(5, 5);
        fog.UpdateFogInThread();
        Assert.True(fog.UpdateTexture());
        // A second upload with no new pass in between has nothing to send.
        Assert.False(fog.UpdateTexture());

        fog.setFlag(0, 0);
        fog.UpdateFogInThread();
        // After a pass flagging only (0, 0), cell (5, 5) has g 0, and b keeps the 1 its g had
        // after the first pass.
        Assert.Equal((0f, 1f), (fog.colorBuff[44].g, fog.colorBuff[44].b));

        fog.UpdateTexture();
        // A g set by hand, then a pass with no flags, is expected not to reach the texture: pixel
        // (4, 4), index 44 in row order, reads 0 green.
        fog.colorBuff[44].g = 1;
        fog.UpdateFogInThread();
        Assert.True(fog.UpdateTexture());
        Assert.Equal(0, fog.texture.GetPixel(4, 4).g);
    }

    [Fact]
    public void MapFadesInEachUploadAndWaitsUpdateFreqBeforeTheNextPass()
    {
        var material = Scene();
        var viewer = Viewer(new Vector3(0, 0, 0), 2);
        StepUntil(() => FogScene.Draw().Contains("."));
        // Each upload starts _Blend at 0, and the 0.5-second step brings it to 0.5, a rise equal
        // to the step's deltaTime.
        Assert.Equal(0, material.GetFloat("_Blend"));
        Host.Step(0.5f);
        Assert.Equal(0.5f, material.GetFloat("_Blend"));

        // The viewer moves to cell (8, 5); 0.45 seconds and a pause for the worker are expected to
        // be too soon for a new pass, so the old x 4 to 6 row still shows.
        viewer.transform.position = new Vector3(3, 0, 0);
        Host.Step(0.4f);
        System.Threading.Thread.Sleep(100);
        Host.Step(0.05f);
        Assert.Contains("~~~~...~~~", FogScene.Draw());
        // 0.5 + 0.4 + 0.05 + 0.5 passes 1, and the blend is expected to stop at 1.
        Host.Step(0.5f);
        Assert.Equal(1, material.GetFloat("_Blend"));

        // The next pass eventually shows x 7 to 9 round cell (8, 5).
        StepUntil(() => FogScene.Draw().Contains("~~~~~~~..."));
    }

    /// <summary>
    /// Reference disc: cells of the 10 by 10 grid whose squared distance from (x, z) is strictly
    /// below radius², so a cell exactly radius away straight out is left out.
    /// </summary>
    private static HashSet<(int, int)> Disc(int x, int z, float radius)
    {
        var cells = new HashSet<(int, int)>();
        for (var i = 0; i < 10; i++)
        {
            for (var k = 0; k < 10; k++)
            {
                if ((i - x) * (i - x) + (k - z) * (k - z) < radius * radius)
                {
                    cells.Add((i, k));
                }
            }
        }
        return cells;
    }

    [Fact]
    public void SimpleFogCentresTheDiscOnTheViewersCellAndStopsAtTheLastCell()
    {
        FogScene.CreateGrid(10);
        var calc = new SimpleCalcFog();

        // (-0.5, 0.5) is cell (4, 5), from 4.5 and 5.5 floored.
        calc.calcFogWar(new Vector3(-0.5f, 0, 0.5f), 2);
        Assert.Equal(Disc(4, 5, 2), Flagged());

        System.Array.Clear(FogOfWarGrid.inst.fogTextrue.hasArrived, 0, 100);
        // With radius 1 only the centre has a squared distance below 1.
        calc.calcFogWar(new Vector3(-0.5f, 0, 0.5f), 1);
        Assert.Equal(new HashSet<(int, int)> { (4, 5) }, Flagged());

        System.Array.Clear(FogOfWarGrid.inst.fogTextrue.hasArrived, 0, 100);
        // (4.5, 0.5) is cell (9, 5), the last column; Disc counts x only up to 9, so nothing past
        // the grid may be flagged.
        calc.calcFogWar(new Vector3(4.5f, 0, 0.5f), 2);
        Assert.Equal(Disc(9, 5, 2), Flagged());
    }

    [Fact]
    public void AdvancedFogFromTheLastCellStaysInTheGrid()
    {
        FogScene.CreateGrid(10);

        new AdvanceCalcFog().calcFogWar(new Vector3(4.5f, 0, 4.5f), 2);

        // (4.5, 4.5) is the corner cell (9, 9); every expected cell has x and z at most 9.
        Assert.Equal(new HashSet<(int, int)> { (9, 9), (8, 9), (7, 9), (9, 8), (8, 8), (9, 7) }, Flagged());
    }

    [Fact]
    public void SetRadiusKeepsTheViewerWhereItStands()
    {
        Scene();
        var viewer = Viewer(new Vector3(3, 0, 3), 2);
        Host.Step(1 / 30f);

        // From cell (8, 8), radius 3 still leaves (5, 5) dark, as 3² + 3² = 18 is not below 9,
        // while (8, 8) must stay lit, so the disc stays centred on the viewer.
        viewer.SetRadius(3);
        Map.inst.renderNow();

        Assert.True(FogOfWarGrid.inst.fogTextrue.IsVisible(8, 8));
        Assert.False(FogOfWarGrid.inst.fogTextrue.IsVisible(5, 5));
    }
}
