/*
 * Holds game-wide static settings and a per-level container; checkExit ends the level when the
 * player's shapes touch the exit.
 */
using System.Collections.Generic;
using FlatRedBall.Graphics;
using FlatRedBall.Audio;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Input;
using FlatRedBall.Gui;
using FlatRedBall.Localization;
using FlatRedBall.Content.AnimationChain;
using FlatRedBall.Instructions;
using FlatRedBall.Math.Splines;
using FlatRedBall.Utilities;
using FlatRedBall.Graphics.Model;
using FlatRedBall;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Math.Geometry;

using Microsoft.Xna.Framework;

namespace LD23
{
    class Globals
    {
        /// <summary>
        /// Current level number, starting at 1; checkExit advances it.
        /// </summary>
        public static int level = 1;
        public static int LastLevel = 3;
        public static bool collisionOff = true;
    }

    class Level
    {
        /// <summary>
        /// Counts only when an exit is set; on a hit it raises Globals.level, say from 1 to 2, and
        /// marks the game screen finished.
        /// </summary>
        public bool checkExit(ShapeCollection player)
        {
            if (TheExit != null)
            {
                if (TheExit.body.CollideAgainst(player))
                {
                    Globals.level++;
                    LD23.Screens.Gamescreen.GameIsFinished = true;
                    return true;
                }
            }
            return false;
        }
        public void addPlanetoid(LD23.Entities.planetoids.planetoid planet)
        {
            planetoids.Add(planet);
        }
        public LD23.Entities.exit TheExit = null;
        public List<LD23.Entities.planetoids.planetoid> planetoids = new List<LD23.Entities.planetoids.planetoid>();
    }
}
