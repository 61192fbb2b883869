/*
 * Builds each level by creating entities under the "Global" content manager and placing them with
 * MyInitialize. Each planetoid goes to the Level through addPlanetoid, while the exit is assigned
 * to TheExit. Every level has a platform at y 20 near the bottom and another platform with the
 * exit at the top, with the other planetoids in between. Entities that take another planetoid as
 * an argument are created after it. Because everything uses "Global", platform and MazeWorld01
 * register no unload hook and throw if they are later loaded under another content manager.
 */
using System.Collections.Generic;
// no FRB stuff
using LD23.Entities;
using LD23.Entities.planetoids;
using astro = LD23.Entities.planetoids.astro;
using Microsoft.Xna.Framework;


namespace LD23
{
    class LevelLoader
    {
        /// <summary>
        /// Level 1 runs from the platform at y 20 to the top platform at 280 and the exit at 310.
        /// EarthLike and Merc are passed the sun, and the moon is passed the HalfBrown.
        /// </summary>
        public static void loadLevel01(Level lvl)
        {
            // bottom border
            platform platform = new platform("Global");
            platform.MyInitialize(0, 20);
            lvl.addPlanetoid(platform);

            Sun sun = new Sun("Global");
            sun.MyInitialize(0f, -10f);
            lvl.addPlanetoid(sun);

            EarthLike earth = new EarthLike("Global");
            earth.MyInitialize(-15f, 100f, 0f, 0f, 0.7f, sun);
            lvl.addPlanetoid(earth);

            Merc merc = new Merc("Global");
            merc.MyInitialize(10f, 60f, 0f, 0f, 0.7f, sun);
            lvl.addPlanetoid(merc);

            Venus venus = new Venus("Global");
            venus.MyInitialize(0f, 140f);
            lvl.addPlanetoid(venus);

            HalfBrown brown = new HalfBrown("Global");
            brown.MyInitialize(15f, 200f);
            lvl.addPlanetoid(brown);

            LD23.Entities.planetoids.moon moon = new LD23.Entities.planetoids.moon("Global");
            moon.MyInitialize(0f, 20, 0.2f, brown);
            lvl.addPlanetoid(moon);

            // The local is named astro, which in C# hides the astro namespace alias for the whole
            // method, so the type is spelled out in full.
            LD23.Entities.planetoids.astro.astro001 astro = new LD23.Entities.planetoids.astro.astro001("Global");
            astro.MyInitialize(0f,220);
            lvl.addPlanetoid(astro);

            Jup01 jup01 = new Jup01("Global");
            jup01.MyInitialize(0f,250f);
            lvl.addPlanetoid(jup01);
            
            // top border
            platform plat = new platform("Global");
            plat.MyInitialize(0, 280);
            lvl.addPlanetoid(plat);

            exit exit = new exit("Global");
            exit.MyInitialize(0f, 310f);
            // The exit is stored on the Level instead of going through addPlanetoid.
            lvl.TheExit = exit;
        }


        /// <summary>
        /// Level 2 uses the same top as level 1 (platform at 280, exit at 310). Between them are a
        /// ring of rotating asteroids around the sun and a SatLike with three moons.
        /// </summary>
        public static void loadLevel02(Level lvl)
        {
            Sun sun = new Sun("Global");
            sun.MyInitialize(0f, -10f);
            lvl.addPlanetoid(sun);

            // bottom border
            platform platform = new platform("Global");
            platform.MyInitialize(0, 20);
            lvl.addPlanetoid(platform);

            Merc merc = new Merc("Global");
            merc.MyInitialize(10f, 60f, 0f, 0f, 0.7f, sun);
            lvl.addPlanetoid(merc);


            // All twelve rotating asteroids below use this value, so changing it changes all of
            // them together.
            float astroOrbitSpeed = 0.1f; // 0.1f
            // start astro grind

            astro.astroRot001 ar001 = new astro.astroRot001("Global");
            ar001.MyInitialize(0f, 90f, sun, 0f, astroOrbitSpeed); // astro speed 0.1f
            lvl.addPlanetoid(ar001);

            astro.astroRot002 ar002 = new astro.astroRot002("Global");
            ar002.MyInitialize(5f, 105f, sun, 0f, astroOrbitSpeed); // astro speed 0.1f
            lvl.addPlanetoid(ar002);

            astro.astroRot003 ar003 = new astro.astroRot003("Global");
            ar003.MyInitialize(10f, 120f, sun, 0f, astroOrbitSpeed); // astro speed 0.1f
            lvl.addPlanetoid(ar003);



            astro.astroRot001 ar01 = new astro.astroRot001("Global");
            ar01.MyInitialize(0f, 90f, sun, 1.6f, astroOrbitSpeed); // astro speed 0.1f
            lvl.addPlanetoid(ar01);

            astro.astroRot002 ar02 = new astro.astroRot002("Global");
            ar02.MyInitialize(5f, 105f, sun, 1.6f, astroOrbitSpeed);
            lvl.addPlanetoid(ar02);

            astro.astroRot003 ar03 = new astro.astroRot003("Global");
            ar03.MyInitialize(10f, 120f, sun, 1.6f, astroOrbitSpeed);
            lvl.addPlanetoid(ar03);



            astro.astroRot001 ar11= new astro.astroRot001("Global");
            ar11.MyInitialize(0f, 90f, sun, 3.1f, astroOrbitSpeed); // astro speed 0.1f
            lvl.addPlanetoid(ar11);

            astro.astroRot002 ar12 = new astro.astroRot002("Global");
            ar12.MyInitialize(5f, 105f, sun, 3.1f, astroOrbitSpeed);
            lvl.addPlanetoid(ar12);

            astro.astroRot003 ar13 = new astro.astroRot003("Global");
            ar13.MyInitialize(10f, 120f, sun, 3.1f, astroOrbitSpeed);
            lvl.addPlanetoid(ar13);


            
            astro.astroRot001 ar21 = new astro.astroRot001("Global");
            ar21.MyInitialize(0f, 90f, sun, 4.7f, astroOrbitSpeed); // astro speed 0.1f
            lvl.addPlanetoid(ar21);

            astro.astroRot002 ar22 = new astro.astroRot002("Global");
            ar22.MyInitialize(5f, 105f, sun, 4.7f, astroOrbitSpeed);
            lvl.addPlanetoid(ar22);

            astro.astroRot003 ar23 = new astro.astroRot003("Global");
            ar23.MyInitialize(10f, 120f, sun, 4.7f, astroOrbitSpeed);
            lvl.addPlanetoid(ar23);

            // end of astro grind

            HalfBrown brown = new HalfBrown("Global");
            brown.MyInitialize(-15f, 140f);
            lvl.addPlanetoid(brown);

            SatLike catlike = new SatLike("Global");
            catlike.MyInitialize(20f, 210f);
            lvl.addPlanetoid(catlike);

            LD23.Entities.planetoids.moon moon1 = new LD23.Entities.planetoids.moon("Global");
            // Three moons are passed catlike. The second and third add a fifth argument, 3 and
            // 4.7, which the first leaves out.
            moon1.MyInitialize(0f, 40, 0.2f, catlike);
            lvl.addPlanetoid(moon1);

            LD23.Entities.planetoids.moon moon2 = new LD23.Entities.planetoids.moon("Global");
            moon2.MyInitialize(0f, 50, 0.15f, catlike, 3f);
            lvl.addPlanetoid(moon2);

            LD23.Entities.planetoids.moon moon3 = new LD23.Entities.planetoids.moon("Global");
            moon3.MyInitialize(0f, 60, 0.1f, catlike, 4.7f);
            lvl.addPlanetoid(moon3);


            // top border
            platform plat = new platform("Global");
            plat.MyInitialize(0, 280);
            lvl.addPlanetoid(plat);

            exit exit = new exit("Global");
            exit.MyInitialize(0f, 310f);
            lvl.TheExit = exit;
        }

        /// <summary>
        /// Level 3 is shorter than the others: its top platform is at 230 and the exit at 270.
        /// </summary>
        public static void loadLevel03(Level lvl)
        {
            // bottom border
            platform platform = new platform("Global");
            platform.MyInitialize(0, 20);
            lvl.addPlanetoid(platform);

            Sun sun = new Sun("Global");
            sun.MyInitialize(0f, -10f);
            lvl.addPlanetoid(sun);


            // Each entry creates one astro001 in the loop below. For example, index 1 places one
            // at (10, 100). Adding an entry adds an asteroid.
            List<Vector2> asts = new List<Vector2>();
            asts.Add(new Vector2(0f, 60f));
            asts.Add(new Vector2(10f, 100f));
            asts.Add(new Vector2(-10f, 140f));

            for(int i = 0; i < asts.Count; i++)
            {
                astro.astro001 a = new astro.astro001("Global");
                a.MyInitialize(asts[i].X, asts[i].Y);
                lvl.addPlanetoid(a);
            }

            // The maze sits at y 190, between the highest asteroid at 140 and the top platform at
            // 230.
            MazeWorld01 maze = new MazeWorld01("Global");
            maze.MyInitialize(-10f, 190f);
            lvl.addPlanetoid(maze);

            // top border
            platform plat = new platform("Global");
            plat.MyInitialize(0, 230);
            lvl.addPlanetoid(plat);

            exit exit = new exit("Global");
            exit.MyInitialize(0f, 270f);
            lvl.TheExit = exit;
        }
    }
}
