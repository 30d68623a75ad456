/*
 * Drives the player's movement update with and without directional input and checks what the
 * plug-in adds. It expects stuns of a fixed length, one trip sound per stun at the player's last
 * position, and every call to reach the movement update whether or not the player trips.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class ModTests
    {
        /// <summary>
        /// Runs once before any test in the class, so the plug-in's hooks are in place for every
        /// Player made by Run.
        /// </summary>
        static ModTests()
        {
            // As the engine does once for the loaded plug-in.
            new Trip.Plugin().OnEnable();
        }

        static Player Run(int x, int y, int updates)
        {
            Player player = new Player();
            player.input[0].x = x;
            player.input[0].y = y;
            // Trip sounds are expected at this position, so it differs from the zero vector to
            // show the sound takes lastPos.
            player.bodyChunks[0].lastPos = new Vector2(3f, 4f);
            for (int i = 0; i < updates; i++) player.MovementUpdate(true);
            return player;
        }

        [Fact]
        public void PlayerTripsOnlyWithDirectionalInputAndTheUpdateAlwaysRuns()
        {
            // About one update in 1999 trips: 40000 updates trip with near certainty.
            Player moving = Run(0, -1, 40000);
            // At about 1 in 1999 the expected count for 40000 updates is near 20, and the range 1
            // to 60 allows for chance.
            Assert.InRange(moving.Stuns, 1, 60);
            Assert.Equal(40, moving.StunTicks);
            Assert.Equal(moving.Stuns, moving.room.SoundsPlayed.Count);
            Assert.All(moving.room.SoundsPlayed, s => Assert.Equal("trip", s.Key.Value));
            Assert.All(moving.room.SoundsPlayed, s => Assert.Equal(new Vector2(3f, 4f), s.Value));
            Assert.Equal(40000, moving.MovementUpdates);

            Player standing = Run(0, 0, 40000);
            Assert.Equal(0, standing.Stuns);
            Assert.Empty(standing.room.SoundsPlayed);
            Assert.Equal(40000, standing.MovementUpdates);
        }
    }
}
