/*
 * Makes a moving player trip now and then. Each movement update rolls a random number, and on a
 * hit while any directional input is held, the player plays a trip sound and is stunned before
 * normal movement runs.
 */
using System;
using System.Security.Permissions;
using System.Security;
using BepInEx;
using Menu;
using On;
using UnityEngine;
using RWCustom;
using MoreSlugcats;
using BepInEx.Logging;
using System.Runtime.CompilerServices;
using BepInEx.Bootstrap;


#pragma warning disable CS0618 


namespace Trip;

[BepInPlugin(MOD_ID, "Super Slug Bros Brawl", "1.0.0")]
public class Plugin : BaseUnityPlugin
{
	private const string MOD_ID = "Dalteno.SSBB_Trip";
    public static SoundID trip = new SoundID("trip", true);


    public void OnEnable()
    {
        UnityEngine.Debug.Log("hooks loaded!");
        On.Player.MovementUpdate += Player_MovementUpdate;
    }

    private void Player_MovementUpdate(On.Player.orig_MovementUpdate orig, Player self, bool eu)
    {

        int chance = 5; //odds out of 1999
        // The integer Range excludes its upper bound, so values run 1 to 1999 and exactly one of
        // them matches.
        int rand = UnityEngine.Random.Range(1, 2000);
        if (chance == rand)
        {
            if (self.input[0].y != 0 || self.input[0].x != 0) {
                UnityEngine.Debug.Log("Tripped!");
                self.room.PlaySound(trip, self.bodyChunks[0].lastPos, 1f, 1f);

                self.Stun(40);

            }
            
        }
        // Runs on every update, whether or not the player tripped.
        orig(self, eu);
    }
}
