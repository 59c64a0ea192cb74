using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;

namespace OceanScenes
{
    /// <summary>
    /// The game: a 1280x720 window whose screens are run by the ScreenManager, starting with
    /// the background and the main menu.
    /// </summary>
    class OceanScenesGame : Game
    {
        #region Fields

        GraphicsDeviceManager graphics;
        ScreenManager screenManager;

        /// <summary>
        /// Set by GameplayScreen before it opens the pause menu, which offers the unlock entry
        /// only while this is true.
        /// </summary>
        public static bool CanBuyGame;

        #endregion

        #region Initialization


        /// <summary>
        /// The main game constructor.
        /// </summary>
        public OceanScenesGame()
        {
            Content.RootDirectory = "Content";

            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;

            screenManager = new ScreenManager(this);
            Components.Add(screenManager);

            screenManager.AddScreen(new BackgroundScreen(), null);
            screenManager.AddScreen(new MainMenuScreen(), null);
        }


        /// <summary>
        /// True when the gamer signed in on that controller is signed in to the online service
        /// and may purchase content; false where nobody is signed in.
        /// </summary>
        public static bool CanPlayerBuyGame(PlayerIndex player)
        {
            SignedInGamer gamer = Gamer.SignedInGamers[player];

            if (gamer == null)
                return false;

            return gamer.IsSignedInToLive && gamer.Privileges.AllowPurchaseContent;
        }


        #endregion

        #region Draw


        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            graphics.GraphicsDevice.Clear(Color.Black);

            // The real drawing happens inside the screen manager component.
            base.Draw(gameTime);
        }


        #endregion
    }
}
