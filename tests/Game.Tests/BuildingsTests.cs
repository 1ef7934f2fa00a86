using System;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    public class BuildingsTests : IDisposable
    {
        // A touched lot brings the camera to it; it goes back where the home port showed it after.
        readonly UnityEngine.Vector3 _camera;

        public BuildingsTests()
        {
            GameSession.Home();
            _camera = GameCameraController.Instance.GetTargetPos();
        }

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

        // The build menu's carousel is turned to the silver mine, whose level-1 iron (50,000) is more
        // than a new player holds: the game's message shows and the lot stays empty.
        [Fact]
        public void ASilverMineWithTooLittleIronShowsTheGamesMessage()
        {
            long iron = GameSession.User.Iron;
            string menu = GameSession.Run("click Plate_24", "wait 40", "drag GridItem_Building_0 -900 0", "wait 60", "show");
            string error = GameSession.Run("click MainBuildDlg/Button_Build", "wait 40", "show");

            Assert.Contains("MainBuildDlg\n  [button] MainBuildDlg/Button_Return\n  Silver Mine\n", menu);
            Assert.Contains("PopUpAlarmDlg\n  Not enough iron.\n", error);
            Assert.Equal(iron, GameSession.User.Iron);
            Assert.DoesNotContain(GameSession.User.Buildings, b => b.PosIndex == 24);
        }
    }
}
