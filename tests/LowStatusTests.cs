/*
 * Checks how falling hunger, thirst and health produce event messages and alert windows on Update.
 * xUnit creates a new class instance for each test, so every test gets a freshly awakened Game and
 * an empty message list. Each message is recorded as its key and type joined by a space, which
 * lets tests compare both content and order.
 */
using System.Collections.Generic;
using Survival.Windows;
using Things.Models;
using UnityEngine.EventSystems;
using Xunit;

namespace Survival.Tests
{
    public class LowStatusTests
    {
        private readonly Game _game = new Game();
        private readonly List<string> _messages = new List<string>();

        public LowStatusTests()
        {
            _game.Awake();
            _game.EventMessage.Listen((key, type) => _messages.Add(key + " " + type));
        }

        [Fact]
        public void FallingStatusesSendMessagesAndAlerts()
        {
            _game.PlayerStatus.Hunger.Value = 25;
            _game.Update();
            _game.Update();
            // Two updates at hunger 25 still log one HungerLow message, so a threshold fires once
            // until it is re-armed. The alert receives the hunger status itself as its parameter.
            Assert.Equal(new[] { "HungerLow Timer" }, _messages);
            Assert.IsType<ThirstHungerAlertManager>(_game.WindowsController.Opened);
            Assert.Same(_game.PlayerStatus.Hunger, _game.WindowsController.Parameter);
            _game.WindowsController.Close();

            _game.PlayerStatus.Hunger.Value = 0;
            _game.PlayerStatus.Thirst.Value = 0;
            _game.Update();
            // Dropping both values to 0 in one update logs the hunger messages before the thirst
            // one, in this exact order.
            Assert.Equal(new[] { "HungerLow Timer", "Hunger0 Start", "HungerCritical Timer", "ThirstLow Timer" }, _messages);

            _game.PlayerStatus.Health.Value = 20;
            _game.Update();
            // Health at 20 opens the HP alert.
            Assert.IsType<HpAlertManager>(_game.WindowsController.Opened);
        }

        [Fact]
        public void ConsumingAboveAThresholdRearmsIt()
        {
            _game.PlayerStatus.Hunger.Value = 25;
            _game.Update();
            _game.Consume.Fire(new Item { OnConsume = { Hunger = 5 } });
            _game.Update();
            Assert.Equal(new[] { "HungerLow Timer", "Hunger0 Finish" }, _messages);

            _game.Consume.Fire(new Item { OnConsume = { Hunger = 10 } });
            _game.Update();
            // Each consume logs Hunger0 Finish. After the second, larger one, HungerLow Timer is
            // logged again, so that threshold has been re-armed.
            Assert.Equal(new[] { "HungerLow Timer", "Hunger0 Finish", "Hunger0 Finish", "HungerLow Timer" }, _messages);
        }

        [Fact]
        public void NoAlertWhileFishingSwimmingOrAfterTheTutorial()
        {
            _game.Update();
            _game.ControlsView.OnPointerDown(new PointerEventData());
            // With the pointer held down on the controls, even health 10 opens no alert.
            _game.PlayerStatus.Health.Value = 10;
            _game.Update();
            Assert.Null(_game.WindowsController.Opened);

            // Swimming likewise suppresses the alert.
            _game.Swimming.Fire(true);
            _game.Update();
            Assert.Null(_game.WindowsController.Opened);

            _game.Swimming.Fire(false);
            // Once the tutorial is done, the alert no longer opens.
            _game.SaveGame.GetPlayer().IsDoneTutorial = true;
            _game.Update();
            Assert.Null(_game.WindowsController.Opened);
        }
    }
}
