/*
 * Tests moving items among backpack, belt and equipment through a two-click flow: a click on a
 * cell selects its item, and a click on a target either places it, swaps it or is refused.
 * OpenBackpack awakens a Game and opens the backpack window before any view is clicked. Thing
 * builds a one-item cell of a given kind. Assertions use reference identity, so they check that
 * the same Cell object moved rather than a copy.
 */
using Containers.Models;
using Things.Enums;
using Things.Models;
using Xunit;

namespace Survival.Tests
{
    public class InventoryTests
    {
        private static Game OpenBackpack()
        {
            var game = new Game();
            game.Awake();
            game.ControlsView.ClickBackpack();
            return game;
        }

        /// <summary>
        /// Each call makes a new destructible Cell holding one Thing of the given kind, which keeps
        /// Assert.Same checks unambiguous.
        /// </summary>
        private static Cell Thing(ThingClass kind)
        {
            return new Cell { Thing = new Thing { Kind = kind, IsDesctructable = true }, Quantity = 1 };
        }

        [Fact]
        public void EquipmentSlotsTakeOnlyTheirKind()
        {
            var game = OpenBackpack();
            var hat = Thing(ThingClass.Hat);
            game.Backpack.Cells[0] = hat;
            game.InventoryView.ClickInventory(0);
            // Slot 1 refuses a hat, so the hat stays in backpack cell 0.
            game.InventoryInfoView.ClickSlot(1);
            Assert.Same(hat, game.Backpack.Cells[0]);

            game.InventoryView.ClickInventory(0);
            // Dropping onto slot 0 accepts the hat, moves the same Cell and empties the source
            // cell.
            game.InventoryInfoView.DropOnSlot(0);
            Assert.Same(hat, game.Equipment.Cells[0]);
            Assert.Null(game.Backpack.Cells[0]);

            // Clicking the filled slot refreshes the stats panel: hunger shows the 50 set here,
            // while level 1, health 1 and thirst 100 are the starting values.
            game.PlayerStatus.Hunger.Value = 50;
            game.InventoryInfoView.ClickSlot(0);
            Assert.Equal(1, game.InventoryInfoView.Level);
            Assert.Equal(1f, game.InventoryInfoView.Health);
            Assert.Equal(50, game.InventoryInfoView.Hunger);
            Assert.Equal(100, game.InventoryInfoView.Thirst);

            // Consuming an item with only a hunger effect animates only the hunger bar.
            game.Consume.Fire(new Item { OnConsume = { Hunger = 20 } });
            Assert.True(game.InventoryInfoView.IsHungerAnimation);
            Assert.False(game.InventoryInfoView.IsThirstAnimation);
        }

        [Fact]
        public void SelectedItemsMoveBetweenBeltAndBackpack()
        {
            bool? paused = null;
            var game = new Game();
            game.Awake();
            // Opening the backpack sends Pause true, and closing the window later sends false.
            game.Pause.Listen(pause => paused = pause);
            var food = Thing(ThingClass.Food);
            food.Quantity = 3;
            game.Belt.Cells[0] = food;
            game.ControlsView.ClickBackpack();
            Assert.True(paused);

            game.InventoryView.ClickBelt(0);
            // A selected belt stack of 3 food allows use, split and removal.
            Assert.True(game.InventoryView.CanUse && game.InventoryView.CanSplit && game.InventoryView.CanRemove);
            // Clicking an empty backpack cell moves the stack there and clears the selection, so
            // CanUse turns false.
            game.InventoryView.ClickInventory(5);
            Assert.Same(food, game.Backpack.Cells[5]);
            Assert.Null(game.Belt.Cells[0]);
            Assert.False(game.InventoryView.CanUse);

            game.WindowsController.Close();
            Assert.False(paused);
        }

        [Fact]
        public void SwapNeedsBothSidesToFit()
        {
            var game = OpenBackpack();
            var hat = Thing(ThingClass.Hat);
            var cape = Thing(ThingClass.Cape);
            var newHat = Thing(ThingClass.Hat);
            game.Equipment.Cells[0] = hat;
            game.Backpack.Cells[0] = cape;
            game.Backpack.Cells[1] = newHat;

            game.InventoryView.ClickInventory(0);
            Assert.True(game.InventoryView.CanRemove);
            game.InventoryInfoView.ClickSlot(2);
            // After the click on slot 2 the view no longer offers removal.
            Assert.False(game.InventoryView.CanRemove);
            game.InventoryInfoView.ClickSlot(0);
            game.InventoryView.ClickInventory(0);
            // Selecting the equipped hat and then the cape's cell would swap them, but the cape
            // does not fit the hat slot, so neither moves.
            Assert.Same(hat, game.Equipment.Cells[0]);
            Assert.Same(cape, game.Backpack.Cells[0]);

            game.InventoryInfoView.ClickSlot(0);
            // Both items are hats, so each side fits the other's place and the swap goes through.
            game.InventoryView.ClickInventory(1);
            Assert.Same(newHat, game.Equipment.Cells[0]);
            Assert.Same(hat, game.Backpack.Cells[1]);
        }
    }
}
