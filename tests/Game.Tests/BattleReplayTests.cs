using UnityEngine;
using Xunit;

public class BattleReplayTests
{
    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True((expected - actual).magnitude < 1e-4f, $"expected {expected}, got {actual}");
    }

    // Exposes the node velocities that TNS builds (listData is the spline's own state).
    class TimedSpline : TNS
    {
        public Vector3 Velocity(int i) { return listData[i].velocity; }
        public float Total { get { return maxDistance; } }
    }

    [Fact]
    public void StraightTimedSplineGetsUnitInnerDirectionAndEndSpeedsFromItsSegments()
    {
        TimedSpline spline = new TimedSpline();
        spline.AddNode(new Vector3(0, 0, 0), 0f);
        spline.AddNode(new Vector3(2, 0, 0), 1f);
        spline.AddNode(new Vector3(4, 0, 0), 1f);
        spline.BuildSpline();

        Assert.Equal(2f, spline.Total);
        // The inner node gets the unit direction; the ends get the speed their segment needs.
        Near(new Vector3(1, 0, 0), spline.Velocity(1));
        Near(new Vector3(2.5f, 0, 0), spline.Velocity(0));
        Near(new Vector3(2.5f, 0, 0), spline.Velocity(2));
    }

    [Fact]
    public void InnerNodeOfACornerPointsAlongTheBisector()
    {
        TimedSpline spline = new TimedSpline();
        spline.AddNode(new Vector3(0, 0, 0), 0f);
        spline.AddNode(new Vector3(1, 0, 0), 1f);
        spline.AddNode(new Vector3(1, 0, 1), 1f);
        spline.BuildSpline();

        float h = Mathf.Sqrt(0.5f);
        Near(new Vector3(h, 0, h), spline.Velocity(1));
    }

    [Fact]
    public void SmoothingBlendsByDistanceAndConstrainsBySpeedRatio()
    {
        TimedSpline spline = new TimedSpline();
        spline.AddNode(new Vector3(0, 0, 0), 0f);
        spline.AddNode(new Vector3(1, 0, 0), 1f);
        spline.AddNode(new Vector3(4, 0, 0), 1f);
        spline.BuildSpline();
        spline.Smooth();

        // Node 1 gets its blend (end 1, start 2.5, equal distances: 1.75), scaled by
        // 4*1*3/(1+3)^2 = 0.75 for speeds 1 and 3; the end node keeps its end speed (9 - 1) / 2.
        Near(new Vector3(1.3125f, 0, 0), spline.Velocity(1));
        Near(new Vector3(4f, 0, 0), spline.Velocity(2));
        Near(new Vector3(1f, 0, 0), spline.Velocity(0));
    }
}
