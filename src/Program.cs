using System;

namespace OceanScenes
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            using (OceanScenesGame game = new OceanScenesGame())
            {
                game.Run();
            }
        }
    }
}
