using System;
using UnityEngine;

namespace ModHost
{
    /// <summary>
    /// Plays the game's part for the mod: creates the plug-in, enables it as the engine would, and
    /// runs the player's movement update with and without directional input.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            int updates = args.Length > 0 ? int.Parse(args[0]) : 5000;
            new Trip.Plugin().OnEnable();
            Run("with directional input", updates, 1);
            Run("without input", updates, 0);
        }

        private static void Run(string title, int updates, int x)
        {
            Player player = new Player();
            player.input[0].x = x;
            player.bodyChunks[0].lastPos = new Vector2(120f, 48f);
            for (int i = 0; i < updates; i++) player.MovementUpdate(true);

            Console.WriteLine("{0}: {1} updates, tripped {2} times (stun {3} ticks), sounds: {4}, original update ran {5} times",
                title, updates, player.Stuns, player.StunTicks, string.Join(" ", player.room.SoundsPlayed.ConvertAll(s => s.Key + " at " + s.Value)), player.MovementUpdates);
        }
    }
}
