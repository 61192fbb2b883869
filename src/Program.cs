using Microsoft.Xna.Framework.Graphics;
using FlatRedBall;
using FlatRedBall.Graphics;
using LD23.Screens;
using LD23.Entities;


#if XBOX360
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.GamerServices;
#endif


namespace LD23
{
    #if WINDOWS
    static class Program
	{
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
		static void Main(string[] args)
		{
            using (var game = new Game1())
                game.Run();
		}
	}
    #endif
}
