/*
 * Unit tests for the field grid, A* and line-of-sight pathfinding, bit-row scans, buff arithmetic,
 * Dubins curves and the seeded battle random generator. Each test builds its own objects, so
 * nothing is shared between them. WalledField gives the map tests a 32-cell field whose only
 * crossing of row 16 is a two-cell gap. Several tests trace a small worked case and assert its
 * exact numbers.
 */
using System.Collections.Generic;
using GameLogic.BuffEx;
using GameLogic.Field;
using UnityEngine;
using Xunit;

public class GameLogicTests
{
    // A 32-cell field with a wall of land across row 16, open only at x = 28..29.
    static FieldMap WalledField()
    {
        FieldMap map = new FieldMap();
        map.Initialize(32, 4);
        for (int x = 0; x < 32; ++x)
            if (x < 28 || x > 29) map.SetProperty(x, 16, Field.Property.Island);
        return map;
    }

    [Fact]
    public void AStarFindsAWayThroughTheGapOverWaterOnly()
    {
        FieldMap map = WalledField();
        PathFind.PathFind finder = new PathFind.PathFind();
        finder.InitContext(PathFind.PathFind.Algorithm.Astar, map, false, true);
        // Only this test sets a search option before searching; the closed-wall test searches with
        // whatever InitContext leaves.
        finder.SetSearchOption(4096, false);

        List<Vector2> path = new List<Vector2>();
        // The start and goal are world positions whose x and z become the path's x and y, as the
        // first and last points show. The .5 places each one in the middle of cell (4,4) and cell
        // (4,28), on opposite sides of the wall.
        Assert.True(finder.FindPath(new Vector3(4.5f, 0, 4.5f), new Vector3(4.5f, 0, 28.5f), ref path));

        Assert.Equal(new Vector2(4.5f, 4.5f), path[0]);
        Assert.Equal(new Vector2(4.5f, 28.5f), path[path.Count - 1]);
        // Each point, cut down to its cell, must be water. Since the gap is the only water in row
        // 16, the next assertion demands a point inside it.
        foreach (Vector2 p in path)
            Assert.True(map.IsWater((int)p.x, (int)p.y), "path crosses land at " + p);
        Assert.Contains(path, p => (int)p.y == 16 && (int)p.x >= 28 && (int)p.x <= 29);
    }

    [Fact]
    public void AStarFailsWhenTheWallIsClosed()
    {
        FieldMap map = WalledField();
        // Filling the gap makes row 16 all land, so no water route joins the start to the goal and
        // FindPath reports failure.
        map.SetProperty(28, 16, Field.Property.Island);
        map.SetProperty(29, 16, Field.Property.Island);
        PathFind.PathFind finder = new PathFind.PathFind();
        finder.InitContext(PathFind.PathFind.Algorithm.Astar, map, false, true);

        List<Vector2> path = new List<Vector2>();
        Assert.False(finder.FindPath(new Vector3(4.5f, 0, 4.5f), new Vector3(4.5f, 0, 28.5f), ref path));
    }

    [Fact]
    public void AClearLineGivesStartThenGoal()
    {
        PathFind.PathFind finder = new PathFind.PathFind();
        // Rows 4 to 8 hold no land, so the straight line from (4.5, 4.5) to (10.5, 8.5) is clear
        // and the path holds only its two ends.
        finder.InitContext(PathFind.PathFind.Algorithm.SgGraph, WalledField(), false, true);

        List<Vector2> path = new List<Vector2>();
        Assert.True(finder.FindPath(new Vector3(4.5f, 0, 4.5f), new Vector3(10.5f, 0, 8.5f), ref path));
        Assert.Equal(new[] { new Vector2(4.5f, 4.5f), new Vector2(10.5f, 8.5f) }, path);
    }

    [Fact]
    public void OccupancyMarksTheFootprintAndItsOriginAndIslandsTurnToLand()
    {
        FieldMap map = WalledField();
        // A footprint of size 2 anchored at (4,4) covers cells 4..5 in both axes, as the reads of
        // (5,5) and (5,4) show. Every covered cell stores 7 as its instance ID.
        map.SetOccupancy(4, 4, Field.Occupancy.Isle, 2, false, 7);

        // The query at (3,3) with size 3 reaches into the footprint, so it fails while the isle is
        // there and succeeds again after ResetOccupancy.
        Assert.False(map.IsEmptyWater(3, 3, 3));
        Assert.False(map.IsWater(5, 5));
        Assert.True(map[4, 4].isOrigin);
        // The far corner (5,5) records LeftDown, the direction of the origin cell (4,4) from it.
        Assert.Equal((uint)FieldCell.Bound.LeftDown, map[5, 5].flagOriginDir);
        Assert.Equal(7, map[5, 4].instanceId);

        // ResetOccupancy takes the same anchor, size and flag that SetOccupancy used.
        map.ResetOccupancy(4, 4, 2, false);
        Assert.True(map.IsEmptyWater(3, 3, 3));
    }

    [Fact]
    public void LoadBinaryRestoresWhatSaveBinaryWrote()
    {
        FieldMap map = WalledField();
        map.AddPortPosInfo(3, new Vector2(10.5f, 12.5f));
        // The file is deleted in the finally block, so a failed assertion still leaves no file
        // behind.
        string file = System.IO.Path.GetTempFileName();
        try
        {
            map.SaveBinary(file);
            FieldMap loaded = new FieldMap();
            loaded.LoadBinary(file);

            // The loaded map reports the 32-cell size and a block size of 8 without being
            // initialised itself, so both come from the file.
            Assert.Equal(32, loaded.MAP_CELL_SIZE);
            Assert.Equal(8, loaded.BLOCK_CELL_SIZE);
            Assert.False(loaded.IsWater(0, 16));
            Assert.True(loaded.IsWater(28, 16));
            // (10.9, 12.1) lies in cell (10,12), the same cell as the port point (10.5, 12.5), so
            // the port's ID survives the round trip.
            Assert.Equal(3, loaded.GetTradePortID(new Vector3(10.9f, 0, 12.1f)));
        }
        finally
        {
            System.IO.File.Delete(file);
        }
    }

    [Fact]
    public void NearestPortTakesTheNewDockPoint()
    {
        FieldMap map = WalledField();
        map.AddPortPosInfo(1, new Vector2(2, 2));
        map.AddPortPosInfo(2, new Vector2(20, 20));

        // (19,21) is not the cell of port 2's point (20,20), so the direct lookup gives -1.
        Assert.Equal(-1, map.GetTradePortID(new Vector3(19, 0, 21)));
        // Port 2 is about 1.4 away, against about 25.5 for port 1 at (2,2), so it is chosen. The
        // exchange then moves its stored point to the queried position, which the next line reads
        // back.
        Assert.Equal(2, map.GetAndExchangeNearTradePortID(new Vector3(19, 0, 21)));
        Assert.Equal(new Vector2(19, 21), map.GetTradePortPosition(2));
    }

    [Fact]
    public void BitGridReadsBlockedCellsAlongRowsAndColumns()
    {
        PathFind.BitGridMap grid = new PathFind.BitGridMap();
        grid.InitBFM(8, 8);
        // In this 8 by 8 grid, cell (5,2) is the only blocked cell.
        grid.Set(5, 2, true);

        // Walking east from (3,2): the blocked cell is two steps on, and past the edge is blocked.
        ulong east = grid.GetX64BitsInc(3, 2);
        // Bit k of the eastward read is cell x = 3 + k. Bit 2 is the blocked (5,2), and bit 5 is x
        // = 8, one past the last column.
        Assert.Equal(2, PathFind.Bit64.CountZeroLSB(east));
        Assert.NotEqual(0UL, east & (1UL << 5));
        // Walking west from (7,2): the blocked cell comes two steps on, counted from the top bit.
        Assert.Equal(2, PathFind.Bit64.CountZeroMSB(grid.GetX64BitsDec(7, 2)));
        // The northward read from (3,0) puts rows 0 to 7 in the low 8 bits, and column 3 has no
        // blocked cell.
        Assert.Equal(0UL, grid.GetY64BitsInc(3, 0) & 0xFF);
    }

    [Fact]
    public void BuffAppliesPercentageInTenThousandthsThenValue()
    {
        // Summing two units with the same first argument adds their parts: 1500 + 500 = 2000
        // ten-thousandths (20%) and 0 + 20 in flat value.
        BuffUnit total = new BuffUnit(4097, 1500, 0) + new BuffUnit(4097, 500, 20);

        // 1000 × (1 + 0.20) + 20 = 1220.
        Assert.Equal(1220.0, BuffRef.GetTotalDirectly(1000.0, ref total), 6);
        // Inverse turns both parts negative, so the total becomes 1000 × (1 − 0.20) − 20 = 780.
        total.Inverse();
        Assert.Equal(780.0, BuffRef.GetTotalDirectly(1000.0, ref total), 6);
    }

    [Fact]
    public void BuffCountsOnlyForItsTargetAndTheEnemySeesTheSwappedSituation()
    {
        // The lambda gives the kind for each index, so GetKind(1) yields 101, which the unit keeps
        // along with the property's 9 as buffUID.
        BuffProperty debuff = new BuffProperty(9, (int)eBUFF_TARGET.TARGET_DEBUFF, (int)eBUFF_SITUATION.DEFENDING_TERRITORY, 2, i => 100 + i);
        BuffUnit unit = new BuffUnit(debuff, null, debuff.GetKind(1), 0, 5);

        Assert.Equal(101, unit.kind);
        Assert.Equal(9, unit.buffUID);
        Assert.True(unit.IsApplyBuffTarget(eBUFF_TARGET.TARGET_DEBUFF));
        Assert.False(unit.IsApplyBuffTarget(eBUFF_TARGET.TARGET_FRIENDLY));

        BuffCondition attacking = BuffCondition.Default;
        attacking.AddSituation(eBUFF_SITUATION.ATTACKING_TERRITORY);
        int enemy = attacking.EnemyCondition.situation;
        // Adding ATTACKING_TERRITORY to this side makes the enemy's view read NONE |
        // DEFENDING_TERRITORY, the opposite situation.
        Assert.Equal((int)(eBUFF_SITUATION.NONE | eBUFF_SITUATION.DEFENDING_TERRITORY), enemy);
    }

    [Fact]
    public void DubinsPathRunsStraightWhenAheadAndTurnsHalfACircleToComeBack()
    {
        DubinsPath.DubinsGeneratePaths paths = new DubinsPath.DubinsGeneratePaths();

        // The goal lies 10 units straight ahead with the same heading, so the shortest curve is a
        // straight run of length 10 with its midpoint at (0,0,5).
        DubinsPath.OneDubinsPath ahead = paths.GetShortestDubinsPaths(2f, Vector3.zero, 0f, new Vector3(0, 0, 10), 0f);
        Assert.Equal(10f, ahead.totalLength, 3);
        Assert.True(Vector3.Distance(new Vector3(0, 0, 5), ahead.GetPosition(0.5f)) < 1e-3f);

        // Facing +z, coming back facing -z four units to the right: a half circle of radius 2.
        DubinsPath.OneDubinsPath back = paths.GetShortestDubinsPaths(2f, Vector3.zero, 0f, new Vector3(4, 0, 0), Mathf.PI);
        // Half of a circle of radius 2 is π × 2 ≈ 6.283. Its centre is (2,0,0), so the arc's
        // midpoint is (2,0,2) and its end is (4,0,0).
        Assert.Equal(2f * Mathf.PI, back.totalLength, 3);
        Assert.True(Vector3.Distance(new Vector3(4, 0, 0), back.GetPosition(1f)) < 1e-3f);
        Assert.True(Vector3.Distance(new Vector3(2, 0, 2), back.GetPosition(0.5f)) < 1e-3f);
    }

    [Fact]
    public void BattleRandomRepeatsItsDrawsForASeedAndKeepsRangesInclusive()
    {
        Framework.WellRandom.Random a = new Framework.WellRandom.Random(0);
        Framework.WellRandom.Random b = new Framework.WellRandom.Random(0);
        // Both generators are built with 0 and then seeded alike, so their draws must match pair
        // by pair.
        a.Seed(123456);
        b.Seed(123456);
        bool sawMin = false, sawMax = false;
        for (int i = 0; i < 2000; ++i)
        {
            int r = a.Range(0, 3);
            Assert.Equal(r, b.Range(0, 3));
            // Range is inclusive at both ends, and over 2000 draws both 0 and 3 must appear.
            Assert.InRange(r, 0, 3);
            sawMin |= r == 0;
            sawMax |= r == 3;
            Assert.InRange(a.NextFloat(), 0f, 1f);
            // b also draws its float, so the two sequences stay in step for the next Range.
            b.NextFloat();
        }
        Assert.True(sawMin && sawMax);
        // When the lower and upper bounds are equal, Range returns that bound.
        Assert.Equal(5, a.Range(5, 5));

        Framework.WellRandom.Random other = new Framework.WellRandom.Random(654321);
        // This compares a's next draw, after more than 4000 earlier draws, with the first draw of
        // a generator seeded differently.
        Assert.NotEqual(a.Next(), other.Next());
    }
}
