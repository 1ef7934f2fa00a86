using System;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    public class BuildingsTests : IDisposable
    {
        // A touched lot brings the camera to it; it goes back where the home port showed it after.
        readonly UnityEngine.Vector3 _camera = GameCameraController.Instance.GetTargetPos();

        public void Dispose()
        {
            GameCameraController.Instance.SetTargetPos(GameCameraController.CamComponentType.Territory, _camera, 0.01f);
            GameSession.Frames(30);
        }

        // Builds the first kind the build menu offers (a farm) on the empty lot 23, then waits for
        // the work to end.
        [Fact]
        public void AFarmBuiltOnAnEmptyLotCountsDownInTheWorkerBarAndStandsAtLevel1()
        {
            GameSession.Home();
            long food = GameSession.User.Food;
            string menu = GameSession.Run("click Plate_23", "wait 40", "show");
            string working = GameSession.Run("click MainBuildDlg/Button_Build", "wait 40", "show");
            Servers.GameUser.Building farm = GameSession.User.Buildings.Single(b => b.PosIndex == 23);
            string done = GameSession.Run("wait 600", "show");

            Assert.Contains("MainBuildDlg\n  [button] MainBuildDlg/Button_Return\n  Farm\n  Farm\n  1/2\n", menu);
            Assert.Matches("MainWorkerDlg\n  \\[button\\] MainWorkerDlg/Button_Worker1\n  \\[button\\] MainWorkerDlg/Button_Worker2\n  00:00:0[1-5]\n", working);
            Assert.Equal(food - 100, GameSession.User.Food);
            Assert.Equal(2, farm.Kind);
            Assert.Equal(1, farm.Level);
            Assert.Empty(GameSession.User.Works);
            Assert.Contains("MainWorkerDlg\n  [button] MainWorkerDlg/Button_Worker1\n  [button] MainWorkerDlg/Button_Worker2\n  00:00:00\n", done);
            Assert.Equal(1, TerritoryController.Instance.GetBuildingController(23).BuildingData.Level);
        }
    }
}
