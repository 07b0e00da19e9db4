/*
 * Drives the game without a scene: Awake builds it, and after each simulated player action three
 * Update frames run and the HUD screen state and open window are printed. Actions go through the
 * view click methods, the same entry points a button uses.
 */
using System;
using Survival;

namespace Example
{
    /// <summary>
    /// Часть Unity: старт, кадры и нажатия игрока.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var game = new Game();
            // Awake must come first, because it creates the views and controllers that every later
            // call reads.
            game.Awake();
            Frames(game);
            Print(game, "start");

            game.ControlsView.ClickBackpack();
            Frames(game);
            Print(game, "backpack tap");

            game.WindowsController.Close();
            Frames(game);
            Print(game, "window closed");
        }

        /// <summary>
        /// Runs three Update calls, and each one steps every manager that is not paused.
        /// </summary>
        private static void Frames(Game game)
        {
            for (int i = 0; i < 3; i++)
            {
                game.Update();
            }
        }

        private static void Print(Game game, string step)
        {
            var window = game.WindowsController.Opened;
            // The window is printed by its class name, or "none" when nothing is open.
            Console.WriteLine("{0}: HUD {1}, window {2} {3}", step, game.ControlsView.ScreenState, window == null ? "none" : window.GetType().Name, game.WindowsController.Parameter);
        }
    }
}
