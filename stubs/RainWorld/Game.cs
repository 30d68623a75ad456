// Stand-in for the game Rain World as far as the game mod (003_Trip/src/Plugin.cs, Extras.cs) uses
// it: the player, its room and sounds, and the hooks a mod adds to the game's methods (namespace
// On). The game is not rebuilt: a player here only keeps its input, its stun and the updates it ran,
// and a room keeps the sounds played in it, so that a run can show what the mod did.
using System;
using System.Collections.Generic;
using UnityEngine;

public class SoundID
{
    public SoundID(string value, bool register)
    {
        Value = value;
    }

    public string Value { get; private set; }

    public override string ToString()
    {
        return Value;
    }
}

public struct PlayerInput
{
    public int x;
    public int y;
}

public class BodyChunk
{
    public Vector2 lastPos;
}

public class Room
{
    public readonly List<KeyValuePair<SoundID, Vector2>> SoundsPlayed = new List<KeyValuePair<SoundID, Vector2>>();

    public void PlaySound(SoundID sound, Vector2 position, float volume, float pitch)
    {
        SoundsPlayed.Add(new KeyValuePair<SoundID, Vector2>(sound, position));
    }
}

public class Player
{
    public PlayerInput[] input = new PlayerInput[1];
    public BodyChunk[] bodyChunks = { new BodyChunk(), new BodyChunk() };
    public Room room = new Room();

    /// <summary>
    /// Ticks of the last stun, and how many stuns there were.
    /// </summary>
    public int StunTicks;
    public int Stuns;

    /// <summary>
    /// How often the game's own movement update ran.
    /// </summary>
    public int MovementUpdates;

    public void Stun(int ticks)
    {
        StunTicks = ticks;
        Stuns++;
    }

    /// <summary>
    /// The game's movement update, through the hooks mods added to it.
    /// </summary>
    public void MovementUpdate(bool eu)
    {
        On.Player.orig_MovementUpdate update = (self, e) => self.MovementUpdates++;
        foreach (On.Player.hook_MovementUpdate hook in On.Player.Hooks)
        {
            On.Player.orig_MovementUpdate inner = update;
            update = (self, e) => hook(inner, self, e);
        }
        update(this, eu);
    }
}

public class RainWorld
{
}

namespace On
{
    public static class Player
    {
        public delegate void orig_MovementUpdate(global::Player self, bool eu);
        public delegate void hook_MovementUpdate(orig_MovementUpdate orig, global::Player self, bool eu);

        internal static readonly List<hook_MovementUpdate> Hooks = new List<hook_MovementUpdate>();

        public static event hook_MovementUpdate MovementUpdate
        {
            add { Hooks.Add(value); }
            remove { Hooks.Remove(value); }
        }
    }

    public static class RainWorld
    {
        public delegate void orig_OnModsInit(global::RainWorld self);
        public delegate void hook_OnModsInit(orig_OnModsInit orig, global::RainWorld self);
    }
}
