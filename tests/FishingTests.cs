/*
 * Tests drive a Game only through its controls view, its signals and Update calls, and read the
 * results from its views, windows and statistics. Each test checks one path of fishing: charging
 * and casting the bobber, or catching a fish with a tap.
 */
using Survival.Models;
using UnityEngine.EventSystems;
using Xunit;

namespace Survival.Tests
{
    public class FishingTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts from its own Game after
        /// one Awake and one Update.
        /// </summary>
        private readonly Game _game = new Game();

        public FishingTests()
        {
            _game.Awake();
            _game.Update();
        }

        /// <summary>
        /// Presses and releases the activity button with one Update after each, the shortest hold
        /// these tests use to put the bobber out.
        /// </summary>
        private void Cast()
        {
            _game.ControlsView.OnPointerDown(new PointerEventData());
            _game.Update();
            _game.ControlsView.OnPointerUp(new PointerEventData());
            _game.Update();
        }

        [Fact]
        public void HoldingTheActivityButtonCastsTheBobber()
        {
            Assert.Equal("fishing", _game.ControlsView.ActionIcon.name);
            _game.ControlsView.OnPointerDown(new PointerEventData());
            _game.Update();
            _game.Update();
            // Two Updates of holding are expected to give a power of 0.2, checked to three decimal
            // places.
            Assert.Equal(0.2f, _game.ControlsView.Power, 3);

            _game.ControlsView.OnPointerUp(new PointerEventData());
            _game.Update();
            Assert.Equal(0f, _game.ControlsView.Power);
            Assert.True(_game.BobberView.IsActive);
            _game.ControlsView.ClickBackpack();
            // While the bobber is out, the backpack button opens no window.
            Assert.Null(_game.WindowsController.Opened);

            // Entering the water is expected to take the bobber away, after which one Update lets
            // the backpack button switch the screen to Backpack.
            _game.Swimming.Fire(true);
            Assert.False(_game.BobberView.IsActive);
            _game.Update();
            _game.ControlsView.ClickBackpack();
            Assert.Equal(ScreenState.Backpack, _game.ControlsView.ScreenState);
        }

        [Fact]
        public void TappingABitingBobberCatchesAFish()
        {
            Cast();
            Assert.Equal("FirstFishing", _game.BobberView.Animation);
            _game.BobberView.Bite();
            _game.Update();
            Assert.True(_game.ControlsView.Blink);
            // The catch is counted on the press itself, with no Update between.
            _game.ControlsView.OnPointerDown(new PointerEventData());
            Assert.Equal(1, _game.Statistics.Get("player.fishCaught"));
            Assert.False(_game.BobberView.IsActive);
            _game.ControlsView.OnPointerUp(new PointerEventData());

            _game.Update();
            Cast();
            // The first cast plays FirstFishing and later casts play Start.
            Assert.Equal("Start", _game.BobberView.Animation);
            // No Bite came this time, so the count stays at 1 while the tap still takes the bobber
            // away.
            _game.ControlsView.OnPointerDown(new PointerEventData());
            Assert.Equal(1, _game.Statistics.Get("player.fishCaught"));
            Assert.False(_game.BobberView.IsActive);
        }
    }
}
