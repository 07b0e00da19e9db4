/*
 * Checks the HUD controls of a newly awakened Game. Each test builds its own instance through
 * Start, clicks ControlsView buttons or fires game events, then asserts on the open window, screen
 * state, save data, statistics and analytics. Windows are closed between clicks, so each check on
 * WindowsController.Opened sees only the window the latest click opened. The dublon tests also
 * read the ad result kept on game.Advertise: a Skipped result grants nothing.
 */
using System.Linq;
using Acme.Advertising.Enums;
using Survival.Models;
using Survival.Views.PrimitiveView.Models;
using Survival.Windows;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Survival.Tests
{
    public class HudTests
    {
        /// <summary>
        /// Awake has to run before any view, event or controller on the game is used; every test
        /// here goes through this helper or calls Awake itself.
        /// </summary>
        private static Game Start()
        {
            var game = new Game();
            game.Awake();
            return game;
        }

        [Fact]
        public void ButtonsOpenTheirWindows()
        {
            var game = Start();
            game.ControlsView.ClickPause();
            Assert.Equal(ScreenState.Pause, game.ControlsView.ScreenState);
            Assert.IsType<PauseManager>(game.WindowsController.Opened);
            // Closing here means the next Opened assertion concerns only the crafting window and
            // not the pause window left over.
            game.WindowsController.Close();

            game.ControlsView.ClickCrafting();
            Assert.IsType<CraftingManager>(game.WindowsController.Opened);
            game.WindowsController.Close();

            game.ControlsView.ClickBackpack();
            Assert.Equal(ScreenState.Backpack, game.ControlsView.ScreenState);
            Assert.IsType<BackpackManager>(game.WindowsController.Opened);
            // The backpack opens with "InventoryInfo" as its parameter, and as a result the info
            // view is attached under a parent.
            Assert.Equal("InventoryInfo", game.WindowsController.Parameter);
            Assert.NotNull(game.InventoryInfoView.Parent);
            // Only "ui.open" events are compared, in firing order and by their "name" value, so
            // each of the three clicks must log exactly one such event.
            Assert.Equal(new object[] { "pause.open", "crafting.open", "backpack.open" }, game.Analytics.Events.Where(e => e.Key == "ui.open").Select(e => e.Value["name"]));
        }

        [Fact]
        public void MapOpensOnlyAfterTheTutorial()
        {
            var game = Start();
            game.ControlsView.ClickMap();
            // Before the tutorial flag is set, a map click loads no scene.
            Assert.Null(SceneManager.LoadedScene);

            game.SaveGame.GetPlayer().IsDoneTutorial = true;
            game.ControlsView.ClickMap();
            // The click counter reads 1 after two clicks, so the blocked first click was never
            // counted.
            Assert.Equal(1, game.Statistics.Get("button.click.map"));
            Assert.Equal("Map", SceneManager.LoadedScene);
        }

        [Fact]
        public void DublonOfferPaysAfterTheAd()
        {
            var game = Start();
            string removed = null;
            game.RemoveSpecialItem.Listen(item => removed = item);
            game.AddSpecialItem.Fire("Dublon");
            // One Update after the item arrives refreshes the button, description and countdown;
            // the pattern accepts only 01:50 to 01:59.
            game.Update();
            Assert.True(game.ControlsView.IsDublonButton);
            Assert.True(game.ControlsView.IsDublonDescription);
            Assert.Matches("^01:5[0-9]$", game.ControlsView.DublonTime);

            game.ControlsView.ClickDublon();
            // A paid offer first grants exactly 150, fires RemoveSpecialItem with the same item
            // name, hides the button and shows the amount as pickup text.
            Assert.Equal(150, game.SaveGame.GetPlayer().Dublon);
            Assert.Equal("Dublon", removed);
            Assert.False(game.ControlsView.IsDublonButton);
            Assert.Equal("+150 дублонов", game.ControlsView.ItemGet.Text);

            game.AddSpecialItem.Fire("Dublon");
            game.ControlsView.ClickDublon();
            // The second offer grants a variable amount between 10 and 54, found as the collected
            // total minus the first 150. The saved balance has to equal that running total.
            Assert.InRange(game.Statistics.Get("player.collected.dublon") - 150, 10, 54);
            Assert.Equal(game.Statistics.Get("player.collected.dublon"), game.SaveGame.GetPlayer().Dublon);
        }

        [Fact]
        public void OtherItemsAndUnfinishedAdsPayNothing()
        {
            var game = Start();
            game.AddSpecialItem.Fire("Chest");
            // Only the "Dublon" item brings up the offer button.
            Assert.False(game.ControlsView.IsDublonButton);

            game.AddSpecialItem.Fire("Dublon");
            // With the ad skipped, the description closes while the button stays and the balance
            // remains 0.
            game.Advertise.Result = AdvertiseResult.Skipped;
            game.ControlsView.ClickDublon();
            Assert.False(game.ControlsView.IsDublonDescription);
            Assert.True(game.ControlsView.IsDublonButton);
            Assert.Equal(0, game.SaveGame.GetPlayer().Dublon);
        }

        [Fact]
        public void HudListensUntilAWindowOpens()
        {
            var game = Start();
            Assert.Equal(ScreenState.None, game.ControlsView.ScreenState);
            // While no window is open, the HUD applies incoming pickup messages and belt hiding.
            game.ScreenMessage.Fire(new ItemAdd(null, "+1"));
            game.HideBeltBar.Fire(true);
            Assert.Equal("+1", game.ControlsView.ItemGet.Text);
            Assert.True(game.ControlsView.IsBeltHidden);

            game.ControlsView.ClickPause();
            // Opening pause logs exactly one "window.look.Main" event, whose Time is 0 because no
            // time has passed.
            Assert.Equal(0, Assert.Single(game.Analytics.Events, e => e.Key == "window.look.Main").Value["Time"]);
            // Once a window is open the HUD ignores this event, so the belt stays hidden.
            game.HideBeltBar.Fire(false);
            Assert.True(game.ControlsView.IsBeltHidden);

            game.WindowsController.Close();
            Assert.Equal(ScreenState.None, game.ControlsView.ScreenState);
        }

        [Fact]
        public void DamageShowsAmountAndPosition()
        {
            var game = Start();
            // A damage event without a position leaves Position null, and the positioned event
            // then sets both amount and position.
            game.Damage.Fire("Fall", 12);
            Assert.Equal(12, game.DamageView.Amount);
            Assert.Null(game.DamageView.Position);

            game.DamageWithPosition.Fire("Bite", 7, new Vector3(1, 2, 3));
            Assert.Equal(7, game.DamageView.Amount);
            Assert.Equal(2, game.DamageView.Position.Value.y);
        }
    }
}
