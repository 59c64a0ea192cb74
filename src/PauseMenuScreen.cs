using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;


namespace OceanScenes
{
    /// <summary>
    /// The pause menu comes up over the top of the game,
    /// giving the player options to resume or quit.
    /// </summary>
    class PauseMenuScreen : MenuScreen
    {
        #region Initialization


        /// <summary>
        /// Constructor.
        /// </summary>
        public PauseMenuScreen()  : base("","")
            
        {
            // As a popup, the gameplay screen stays underneath and keeps drawing.
            IsPopup = true;

            MenuEntry resumeGameMenuEntry = new MenuEntry("Resume");
            // This entry is built every time but only added to the menu while a purchase is
            // possible.
            MenuEntry unlockGameMenuEntry = new MenuEntry("Unlock Full Version (Time limit and Unlock button will be removed)");

            
            MenuEntry quitGameMenuEntry = new MenuEntry("Exit to Menu");


            resumeGameMenuEntry.Selected += OnCancel;
            // Handlers run in the order they were added: the marketplace is opened first, then the
            // popup closes.
            unlockGameMenuEntry.Selected += UnlockGameMenuEntrySelected;
            unlockGameMenuEntry.Selected += OnCancel;
            quitGameMenuEntry.Selected += QuitGameMenuEntrySelected;

            MenuEntries.Add(resumeGameMenuEntry);
            
            // Checked once, when the menu is built. The menu does not change if trial status
            // changes while it is open.
            if (Guide.IsTrialMode == true && OceanScenesGame.CanBuyGame == true)
            {
                MenuEntries.Add(unlockGameMenuEntry);
            }

            MenuEntries.Add(quitGameMenuEntry);
        }


        #endregion



        #region Handle Input


        /// <summary>
        /// Event handler for when the user selects the exit to menu entry.
        /// This uses the loading screen to transition from the game back
        /// to the main menu screen.
        /// </summary>
        void QuitGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // The false flag loads without the slow loading-screen path, replacing every screen
            // with the background and main menu.
            LoadingScreen.Load(ScreenManager, false, null,
                               new BackgroundScreen(),
                               new MainMenuScreen());

        }

        void UnlockGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Checked again on selection, since trial status or purchase permission may have
            // changed since the menu was built.
            if (Guide.IsTrialMode == true && OceanScenesGame.CanBuyGame == true)
            {
                // ControllingPlayer must be set here, because Value on a null PlayerIndex throws.
                switch (ControllingPlayer.Value)
                {
                    case PlayerIndex.One:
                        Guide.ShowMarketplace(PlayerIndex.One);
                        break;
                    case PlayerIndex.Two:
                        Guide.ShowMarketplace(PlayerIndex.Two);
                        break;
                    case PlayerIndex.Three:
                        Guide.ShowMarketplace(PlayerIndex.Three);
                        break;
                    case PlayerIndex.Four:
                        Guide.ShowMarketplace(PlayerIndex.Four);
                        break;
                }
            }
        }
        #endregion

        #region Update and Draw
        
        void ConfirmQuitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            LoadingScreen.Load(ScreenManager, false, null,
                               new BackgroundScreen(),
                               new MainMenuScreen());           
        }

        /// <summary>
        /// Draws the pause menu screen. This darkens down the gameplay screen
        /// that is underneath us, and then chains to the base MenuScreen.Draw.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Darken down any other screens that were drawn beneath the popup.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);

            // Called after the fade, so the menu text is drawn on top of the darkened screen.
            base.Draw(gameTime);
        }


        #endregion
    }
}
