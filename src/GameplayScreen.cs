/*
 * Shows the chosen ocean scene with sliding ripple layers, an optional window frame and looping
 * background sounds, as one screen run by the ScreenManager. LoadContent reads the scene, sound
 * and window choices from OptionsMenuScreen and builds the sprites, places the ripple layers and
 * starts the sounds. Draw then moves the four ripple layers sideways on every call and, for the
 * cruise ship window, bobs the whole scene up and down, using fields that carry over from call to
 * call. HandleInput pushes the pause menu or opens the marketplace during a trial, and Update
 * drifts the enemy position.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using System.Threading;

namespace OceanScenes
{
    /// <summary>
    /// This screen shows the selected ocean scene with its moving ripples,
    /// the selected window frame and the chosen background sounds.
    /// </summary>
    class GameplayScreen : GameScreen
    {
        #region Fields

        /// <summary>
        /// Created once per screen in LoadContent so that UnloadContent can release everything this
        /// screen loaded with one Unload call.
        /// </summary>
        ContentManager content;

        SpriteFont gameFont;

        /// <summary>
        /// Moved by HandleInput at up to 2 units per call; starts at (100, 100).
        /// </summary>
        Vector2 playerPosition = new Vector2(100, 100);
        /// <summary>
        /// Jittered and pulled toward (200, 200) by Update while the screen is active.
        /// </summary>
        Vector2 enemyPosition = new Vector2(100, 100);

        Random random = new Random();

        /// <summary>
        /// Filled from the viewport's title safe area each time LoadContent runs.
        /// </summary>
        Rectangle safeArea;
 
        /// <summary>
        /// Vertical step for the cruise ship bob, changed by 0.005 per Draw call to ease in and
        /// out; starts at 0.5, the cap the easing code speeds back up to.
        /// </summary>
        float speedShip =  0.5f;
        /// <summary>
        /// Horizontal step the ripple layers move per Draw call; set by LoadContent to 0.5 or 1
        /// according to the scene.
        /// </summary>
        float speedWave; 
        /// <summary>
        /// Total vertical offset built up by the bob, used to decide when to slow down and when to
        /// reverse.
        /// </summary>
        float positionYCurrent = 0;
        /// <summary>
        /// True while the bob moves the scene down (adding speedShip) and false while it moves it
        /// back up.
        /// </summary>
        bool flagDirection = true;

        /// <summary>
        /// Sprite holders read through their sprite, position, rotation and center fields; the
        /// ripple layers are created only by the scene switch in LoadContent.
        /// </summary>
        private GameObject spriteUnlock, fgBeachHouse, fgCruiseShip, bgOcean, bgOceanShore, bgOceanWithIsland,
        bgNighttimeOcean, bgHauntingCliffs, bgSunsetOcean, bgRippleLines, bgRippleLines2, bgRippleLines3,
        bgRippleLines4;

        /// <summary>
        /// Loaded and started only for the sound choice that uses them; the others stay null.
        /// </summary>
        private SoundEffect soundBG1, soundBG2, soundBG3, soundBG4;
        #endregion

        #region Initialization

        /// <summary>
        /// Constructor.
        /// </summary>
        public GameplayScreen()
        {
            // The screen takes 1.5 seconds to appear and 0.5 seconds to leave.
            TransitionOnTime = TimeSpan.FromSeconds(1.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }


        /// <summary>
        /// Load graphics content for the game.
        /// </summary>
        public override void LoadContent()
        {
            // The viewport is read here, so LoadContent needs the ScreenManager to be set first.
            safeArea = ScreenManager.GraphicsDevice.Viewport.TitleSafeArea;
            // Reuses the content manager if LoadContent runs again, instead of making a second
            // one.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");
            gameFont = content.Load<SpriteFont>("gamefont");

            // The unlock sprite sits at a fixed (300, 600), not relative to the viewport size.
            spriteUnlock = new GameObject(content.Load<Texture2D>("spriteUnlock"));
            spriteUnlock.position = new Vector2(300, 600);
      
            // Each frame and scene image is placed at the viewport center; Draw passes its center
            // field as the origin, so the image is drawn around that point.
            fgBeachHouse = new GameObject(content.Load<Texture2D>("fgBeachHouse"));
            fgBeachHouse.position = new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2,
                                    ScreenManager.GraphicsDevice.Viewport.Height / 2);
            fgCruiseShip = new GameObject(content.Load<Texture2D>("fgCruiseShip"));
            fgCruiseShip.position = new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2,
                                    ScreenManager.GraphicsDevice.Viewport.Height / 2);

            bgOcean = new GameObject(content.Load<Texture2D>("bgOcean"));
            bgOcean.position = new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2,
                               ScreenManager.GraphicsDevice.Viewport.Height / 2);

            bgOceanShore = new GameObject(content.Load<Texture2D>("bgOceanShore"));
            bgOceanShore.position = new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2,
                                 ScreenManager.GraphicsDevice.Viewport.Height / 2);

            bgOceanWithIsland = new GameObject(content.Load<Texture2D>("bgOceanWithIsland"));
            bgOceanWithIsland.position = new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2,
                                   ScreenManager.GraphicsDevice.Viewport.Height / 2);

            bgNighttimeOcean = new GameObject(content.Load<Texture2D>("bgNighttimeOcean"));
            bgNighttimeOcean.position = new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2,
                                  ScreenManager.GraphicsDevice.Viewport.Height / 2);

            bgHauntingCliffs = new GameObject(content.Load<Texture2D>("bgHauntingCliffs"));
            bgHauntingCliffs.position = new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2,
                                 ScreenManager.GraphicsDevice.Viewport.Height / 2);

            bgSunsetOcean = new GameObject(content.Load<Texture2D>("bgSunsetOcean"));
            bgSunsetOcean.position = new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2,
                                 ScreenManager.GraphicsDevice.Viewport.Height / 2);

            // Picks the ripple texture and speed for the scene chosen in the options menu; scenes
            // 1, 2 and 5 share the shore ripple texture and scenes 1 and 4 move at speed 1. For
            // each scene, layer 1 is centered and layer 2 sits one sprite width to its right,
            // while layer 3 is centered and layer 4 sits one width to its left. With a 1280 wide
            // viewport and a 1280 wide ripple sprite, that gives X values of 640, 1920, 640 and
            // -640.
            switch (OptionsMenuScreen.currentScene)
            {
                case 0:
                    bgRippleLines = new GameObject(content.Load<Texture2D>("bgOceanRipple"));
                    bgRippleLines.position = new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2,
                                    ScreenManager.GraphicsDevice.Viewport.Height / 2);

                    bgRippleLines2 = new GameObject(content.Load<Texture2D>("bgOceanRipple"));
                    // Layer 2 is placed from layer 1's X and its own sprite width, so layer 1 must
                    // be set just before this.
                    bgRippleLines2.position.X = bgRippleLines.position.X + bgRippleLines2.sprite.Width;
                    bgRippleLines2.position.Y = ScreenManager.GraphicsDevice.Viewport.Height / 2;

                    bgRippleLines3 = new GameObject(content.Load<Texture2D>("bgOceanRipple"));
                    bgRippleLines3.position = new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2,
                                  ScreenManager.GraphicsDevice.Viewport.Height / 2);

                    bgRippleLines4 = new GameObject(content.Load<Texture2D>("bgOceanRipple"));
                    // Layer 4 is placed one sprite width to the left of layer 3, so that the pair
                    // covers the screen as they slide to the right.
                    bgRippleLines4.position.X = bgRippleLines3.position.X - bgRippleLines4.sprite.Width;
                    bgRippleLines4.position.Y = ScreenManager.GraphicsDevice.Viewport.Height / 2;

                    speedWave = 0.5f;
                    break;
                case 1:
                    bgRippleLines = new GameObject(content.Load<Texture2D>("bgOceanShoreRipple"));
                    bgRippleLines.position = new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2,
                                    ScreenManager.GraphicsDevice.Viewport.Height / 2);

                    bgRippleLines2 = new GameObject(content.Load<Texture2D>("bgOceanShoreRipple"));
                    bgRippleLines2.position.X = bgRippleLines.position.X + bgRippleLines2.sprite.Width;
                    bgRippleLines2.position.Y = ScreenManager.GraphicsDevice.Viewport.Height / 2;

                    bgRippleLines3 = new GameObject(content.Load<Texture2D>("bgOceanShoreRipple"));
                    bgRippleLines3.position = new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2,
                                  ScreenManager.GraphicsDevice.Viewport.Height / 2);

                    bgRippleLines4 = new GameObject(content.Load<Texture2D>("bgOceanShoreRipple"));
                    bgRippleLines4.position.X = bgRippleLines3.position.X - bgRippleLines4.sprite.Width;
                    bgRippleLines4.position.Y = ScreenManager.GraphicsDevice.Viewport.Height / 2;

                    speedWave = 1f;
                    break;
                case 2:
                    bgRippleLines = new GameObject(content.Load<Texture2D>("bgOceanShoreRipple"));
                    bgRippleLines.position = new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2,
                                    ScreenManager.GraphicsDevice.Viewport.Height / 2);

                    bgRippleLines2 = new GameObject(content.Load<Texture2D>("bgOceanShoreRipple"));
                    bgRippleLines2.position.X = bgRippleLines.position.X + bgRippleLines2.sprite.Width;
                    bgRippleLines2.position.Y = ScreenManager.GraphicsDevice.Viewport.Height / 2;

                    bgRippleLines3 = new GameObject(content.Load<Texture2D>("bgOceanShoreRipple"));
                    bgRippleLines3.position = new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2,
                                  ScreenManager.GraphicsDevice.Viewport.Height / 2);

                    bgRippleLines4 = new GameObject(content.Load<Texture2D>("bgOceanShoreRipple"));
                    bgRippleLines4.position.X = bgRippleLines3.position.X - bgRippleLines4.sprite.Width;
                    bgRippleLines4.position.Y = ScreenManager.GraphicsDevice.Viewport.Height / 2;

                    speedWave = 0.5f;
                    break;
                case 3:
                    bgRippleLines = new GameObject(content.Load<Texture2D>("bgNighttimeOceanRipple"));
                    bgRippleLines.position = new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2,
                                    ScreenManager.GraphicsDevice.Viewport.Height / 2);

                    bgRippleLines2 = new GameObject(content.Load<Texture2D>("bgNighttimeOceanRipple"));
                    bgRippleLines2.position.X = bgRippleLines.position.X + bgRippleLines2.sprite.Width;
                    bgRippleLines2.position.Y = ScreenManager.GraphicsDevice.Viewport.Height / 2;

                    bgRippleLines3 = new GameObject(content.Load<Texture2D>("bgNighttimeOceanRipple"));
                    bgRippleLines3.position = new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2,
                                  ScreenManager.GraphicsDevice.Viewport.Height / 2);

                    bgRippleLines4 = new GameObject(content.Load<Texture2D>("bgNighttimeOceanRipple"));
                    bgRippleLines4.position.X = bgRippleLines3.position.X - bgRippleLines4.sprite.Width;
                    bgRippleLines4.position.Y = ScreenManager.GraphicsDevice.Viewport.Height / 2;

                    speedWave = 0.5f;

                    break;
                case 4:
                    bgRippleLines = new GameObject(content.Load<Texture2D>("bgHauntingCliffsRipple"));
                    bgRippleLines.position = new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2,
                                    ScreenManager.GraphicsDevice.Viewport.Height / 2);

                    bgRippleLines2 = new GameObject(content.Load<Texture2D>("bgHauntingCliffsRipple"));
                    bgRippleLines2.position.X = bgRippleLines.position.X + bgRippleLines2.sprite.Width;
                    bgRippleLines2.position.Y = ScreenManager.GraphicsDevice.Viewport.Height / 2;

                    bgRippleLines3 = new GameObject(content.Load<Texture2D>("bgHauntingCliffsRipple"));
                    bgRippleLines3.position = new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2,
                                  ScreenManager.GraphicsDevice.Viewport.Height / 2);

                    bgRippleLines4 = new GameObject(content.Load<Texture2D>("bgHauntingCliffsRipple"));
                    bgRippleLines4.position.X = bgRippleLines3.position.X - bgRippleLines4.sprite.Width;
                    bgRippleLines4.position.Y = ScreenManager.GraphicsDevice.Viewport.Height / 2;

                    speedWave = 1f;
                    break;
                case 5:
                    bgRippleLines = new GameObject(content.Load<Texture2D>("bgOceanShoreRipple"));
                    bgRippleLines.position = new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2,
                                    ScreenManager.GraphicsDevice.Viewport.Height / 2);

                    bgRippleLines2 = new GameObject(content.Load<Texture2D>("bgOceanShoreRipple"));
                    bgRippleLines2.position.X = bgRippleLines.position.X + bgRippleLines2.sprite.Width;
                    bgRippleLines2.position.Y = ScreenManager.GraphicsDevice.Viewport.Height / 2;

                    bgRippleLines3 = new GameObject(content.Load<Texture2D>("bgOceanShoreRipple"));
                    bgRippleLines3.position = new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2,
                                  ScreenManager.GraphicsDevice.Viewport.Height / 2);

                    bgRippleLines4 = new GameObject(content.Load<Texture2D>("bgOceanShoreRipple"));
                    bgRippleLines4.position.X = bgRippleLines3.position.X - bgRippleLines4.sprite.Width;
                    bgRippleLines4.position.Y = ScreenManager.GraphicsDevice.Viewport.Height / 2;

                    speedWave = 0.5f;
                    break;
                // Any other scene value leaves the ripple layers and speedWave unset.
                default:
                    break;
            }

            // Blocks this thread for one second before the timing reset below, so the game does
            // not try to catch up for this pause either.
            Thread.Sleep(1000);

            // once the load has finished, we use ResetElapsedTime to tell the game's
            // timing mechanism that we have just finished a very long frame, and that
            // it should not try to catch up.
            ScreenManager.Game.ResetElapsedTime();

            // Starts the background sounds for the sound option; each is played looping at a fixed
            // volume with no pitch or pan change, and the instances are not kept. Option 0 layers
            // both soundBG1 and soundBG2, option 4 plays soundBG3 and soundBG4, option 3 plays
            // nothing, and any other value also plays nothing.
            switch (OptionsMenuScreen.currentSound)
            {
                case 0:
                    soundBG1 = content.Load<SoundEffect>("Sounds\\soundBG1");
                    soundBG1.Play(1.0f, 0, 0, true);
                    soundBG2 = content.Load<SoundEffect>("Sounds\\soundBG2");
                    // The second sound plays at volume 0.07, far below the first, so it sits in
                    // the background when both play.
                    soundBG2.Play(0.07f, 0, 0, true);
                    break;
                case 1:
                    soundBG1 = content.Load<SoundEffect>("Sounds\\soundBG1");
                    soundBG1.Play(1.0f, 0, 0, true);
                    break;
                case 2:
                    soundBG2 = content.Load<SoundEffect>("Sounds\\soundBG2");
                    soundBG2.Play(0.07f, 0, 0, true);
                    break;
                case 3:
                    break;
                case 4:
                    soundBG3 = content.Load<SoundEffect>("Sounds\\soundBG3");
                    soundBG3.Play(1.0f, 0, 0, true);
                    soundBG4 = content.Load<SoundEffect>("Sounds\\soundBG4");
                    soundBG4.Play(1.0f, 0, 0, true);
                    break;
            }
        }


        /// <summary>
        /// Unload graphics content used by the game.
        /// </summary>
        public override void UnloadContent()
        {
            // Releases all assets loaded through this screen's content manager.
            content.Unload();
        }


        #endregion

        #region Update and Draw


        /// <summary>
        /// Updates the state of the game. This method checks the GameScreen.IsActive
        /// property, so the game will stop updating when the pause menu is active,
        /// or if you tab away to a different application.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            // The base call runs first so IsActive, checked below, reflects the current focus and
            // transition state.
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            // Skips the movement while the screen is covered or not focused, so the enemy freezes
            // behind the pause menu.
            if (IsActive)
            {
                // Apply some random jitter to make the enemy move around.
                enemyPosition.X += (float)(random.NextDouble() - 0.5) * 10;
                // Each axis moves by a random amount between -5 and +5 per update.
                enemyPosition.Y += (float)(random.NextDouble() - 0.5) * 10;

                // Apply a stabilizing force to stop the enemy moving off the screen.
                Vector2 targetPosition = new Vector2(200, 200);

                // Moves 5% of the remaining distance toward (200, 200) each update; from (100,
                // 100) that is (105, 105) before jitter, so the random walk stays near the target.
                enemyPosition = Vector2.Lerp(enemyPosition, targetPosition, 0.05f);
            }
        }


        /// <summary>
        /// Lets the game respond to player input. Unlike the Update method,
        /// this will only be called when the gameplay screen is active.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            // Look up inputs for the active player profile.
            int playerIndex = (int)ControllingPlayer.Value;

            // The player index comes from ControllingPlayer.Value, so this method needs a
            // controlling player to be set.
            KeyboardState keyboardState = input.CurrentKeyboardStates[playerIndex];
            GamePadState gamePadState = input.CurrentGamePadStates[playerIndex];

            // When pause is pressed, no movement or purchase input is handled this call.
            if (input.IsPauseGame(ControllingPlayer))
            {
                // Refreshes whether this player may buy the game before the pause menu opens, so
                // the menu reads a current value.
                OceanScenesGame.CanBuyGame = OceanScenesGame.CanPlayerBuyGame(ControllingPlayer.Value);
         
                ScreenManager.AddScreen(new PauseMenuScreen(), ControllingPlayer);
                
            }
            else
            {
                // Otherwise move the player position.
                Vector2 movement = Vector2.Zero;

                // Each arrow key adds 0.5, so two keys give at most a length of about 0.71 and are
                // never normalized on their own.
                if (keyboardState.IsKeyDown(Keys.Left))
                    movement.X -= 0.5f;

                if (keyboardState.IsKeyDown(Keys.Right))
                    movement.X += 0.5f;

                if (keyboardState.IsKeyDown(Keys.Up))
                    movement.Y -= 0.5f;

                if (keyboardState.IsKeyDown(Keys.Down))
                    movement.Y += 0.5f;

                // The thumbstick's Y is subtracted because stick up is positive while screen Y
                // grows downward.
                Vector2 thumbstick = gamePadState.ThumbSticks.Left;

                movement.X += thumbstick.X;
                movement.Y -= thumbstick.Y;

                // The marketplace opens only on the gamepad X button, in trial mode, for a player
                // that may buy the game.
                if ((gamePadState.Buttons.X == ButtonState.Pressed) && Guide.IsTrialMode
                    && OceanScenesGame.CanPlayerBuyGame(ControllingPlayer.Value))
                {
                    // Each case passes the same player index on; other values open nothing.
                    switch(ControllingPlayer.Value)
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


                // Caps the combined input at length 1 so keys plus stick do not move faster; for
                // example Right plus full right stick gives X = 1.5, which is cut to 1.
                if (movement.Length() > 1)
                    movement.Normalize();

                // Scales the capped input to at most 2 units per call.
                playerPosition += movement * 2;
            }
        }


        /// <summary>
        /// Draws the gameplay screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Sets every signed in gamer's presence to At Menu on each draw.
            foreach (SignedInGamer gamer in Gamer.SignedInGamers)
            {
                // Set their presence mode to "At Menu".
                gamer.Presence.PresenceMode =
                    GamerPresenceMode.AtMenu;
            }

            // Turns off the screen saver and moves system notifications to the center right each
            // frame while this screen is drawn.
            Guide.IsScreenSaverEnabled = false;
            Guide.NotificationPosition = NotificationPosition.CenterRight;

            // Clears only the color target to cyan; depth and stencil values are not used since
            // Target is the only flag.
            ScreenManager.GraphicsDevice.Clear(ClearOptions.Target, Color.Cyan, 0, 0);

            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

            // Begin with no arguments draws in call order, so later draws below cover earlier
            // ones.
            spriteBatch.Begin();

            // The ripples advance once per Draw call, so their speed is per frame, not per second;
            // layers 1 and 2 move left and layers 3 and 4 move right.
            bgRippleLines.position.X -= speedWave;
            bgRippleLines2.position.X -= speedWave;
            bgRippleLines3.position.X += speedWave;
            bgRippleLines4.position.X += speedWave;

            // A left moving layer that passes -640 jumps to 1919 and slides in again; at speed 0.5
            // a layer starting at 640 passes -640 on its 2561st call.
            if (bgRippleLines.position.X < -640)
            {
                bgRippleLines.position.X = 1919;
            }
            if (bgRippleLines2.position.X < -640)
            {
                bgRippleLines2.position.X = 1919;
            }
            // A right moving layer that passes 1920 jumps back to -639, the mirror of the left
            // moving wrap.
            if (bgRippleLines3.position.X > 1920)
            {
                bgRippleLines3.position.X = -639;
            }
            if (bgRippleLines4.position.X > 1920)
            {
                bgRippleLines4.position.X = -639;
            }

            // For the beach house frame, several scene images are moved up or down from center on
            // every call so their view lines up with the frame; the island and cliffs scenes keep
            // their centered Y.
            if (OptionsMenuScreen.currentWindow == 1)
            {
                bgOcean.position.Y = ScreenManager.GraphicsDevice.Viewport.Height / 2 - 170;
                bgOceanShore.position.Y = ScreenManager.GraphicsDevice.Viewport.Height / 2 + 100;
                bgNighttimeOcean.position.Y = ScreenManager.GraphicsDevice.Viewport.Height / 2 - 170;
                bgSunsetOcean.position.Y = ScreenManager.GraphicsDevice.Viewport.Height / 2 - 70;

                // Only the ripple textures of scenes 0 and 3 are raised with their scene image;
                // the shore ripples keep their own Y.
                if (OptionsMenuScreen.currentScene == 0 ||
                        OptionsMenuScreen.currentScene == 3)
                {
                    bgRippleLines.position.Y = ScreenManager.GraphicsDevice.Viewport.Height / 2 - 170;
                    bgRippleLines2.position.Y = ScreenManager.GraphicsDevice.Viewport.Height / 2 - 170;
                    bgRippleLines3.position.Y = ScreenManager.GraphicsDevice.Viewport.Height / 2 - 170;
                    bgRippleLines4.position.Y = ScreenManager.GraphicsDevice.Viewport.Height / 2 - 170;
                }
            }

            // For the cruise ship frame, the scene images and ripple layers move down together by
            // speedShip per call, tracked in positionYCurrent.
            if (OptionsMenuScreen.currentWindow == 2
                 && flagDirection == true)
            {
                bgOcean.position.Y += speedShip;
                bgOceanShore.position.Y += speedShip;
                bgOceanWithIsland.position.Y += speedShip;
                bgNighttimeOcean.position.Y += speedShip;
                bgSunsetOcean.position.Y += speedShip;
                bgHauntingCliffs.position.Y += speedShip;

                bgRippleLines.position.Y += speedShip;
                bgRippleLines2.position.Y += speedShip;
                bgRippleLines3.position.Y += speedShip;
                bgRippleLines4.position.Y += speedShip;

                positionYCurrent += speedShip;

                // Starting at 0 with speed 0.5, the offset grows by 0.5 a call to 35 after 70
                // calls; above 35 the speed drops 0.005 per call, and the offset passes 45 after
                // about twenty more calls with speed close to 0.39.
                if (positionYCurrent < 35 && speedShip < 0.5f)
                    speedShip += 0.005f;
                else if (positionYCurrent > 35)
                    speedShip -= 0.005f;

                // Passing 45 switches to the upward branch below, which starts on the next Draw
                // call.
                if (positionYCurrent > 45)
                    flagDirection = false;
            }

            // Mirror of the downward phase: everything moves up by speedShip and the offset
            // shrinks.
            if (OptionsMenuScreen.currentWindow == 2 
                && flagDirection == false)
            {
                bgOcean.position.Y -= speedShip;
                bgOceanShore.position.Y -= speedShip;
                bgOceanWithIsland.position.Y -= speedShip;
                bgNighttimeOcean.position.Y -= speedShip;
                bgSunsetOcean.position.Y -= speedShip;
                bgHauntingCliffs.position.Y -= speedShip;

                bgRippleLines.position.Y -= speedShip;
                bgRippleLines2.position.Y -= speedShip;
                bgRippleLines3.position.Y -= speedShip;
                bgRippleLines4.position.Y -= speedShip;

                positionYCurrent -= speedShip;

                // Above 10 the speed climbs back toward 0.5; below 10 it slows again, so the
                // motion eases into the turn.
                if (positionYCurrent > 10 && speedShip < 0.5f)
                    speedShip += 0.005f;
                else if (positionYCurrent < 10)
                    speedShip -= 0.005f;

                // Once the offset drops below 0, the next call moves down again, so the bob loops
                // between about 0 and 45.
                if (positionYCurrent < 0)
                    flagDirection = true;
            }


            // The ripple layers are drawn first, so they show only where the scene image drawn
            // after them leaves them uncovered.
            spriteBatch.Draw(bgRippleLines.sprite, bgRippleLines.position, null,
                        Color.White, bgRippleLines.rotation, bgRippleLines.center, 1.0f,
                        SpriteEffects.None, 0f);
            spriteBatch.Draw(bgRippleLines2.sprite, bgRippleLines2.position, null,
                       Color.White, bgRippleLines2.rotation, bgRippleLines2.center, 1.0f,
                       SpriteEffects.None, 0f);
            spriteBatch.Draw(bgRippleLines3.sprite, bgRippleLines3.position, null,
                       Color.White, bgRippleLines3.rotation, bgRippleLines3.center, 1.0f,
                       SpriteEffects.None, 0f);
            spriteBatch.Draw(bgRippleLines4.sprite, bgRippleLines4.position, null,
                        Color.White, bgRippleLines4.rotation, bgRippleLines4.center, 1.0f,
                        SpriteEffects.None, 0f);

            // Draws only the scene image picked in the options menu, using the same scene numbers
            // as the ripple switch in LoadContent.
            switch (OptionsMenuScreen.currentScene)
            {
                case 0:
                    spriteBatch.Draw(bgOcean.sprite, bgOcean.position, null,
                        Color.White, bgOcean.rotation, bgOcean.center, 1.0f,
                        SpriteEffects.None, 0f);
                    break;
                case 1:
                    spriteBatch.Draw(bgOceanShore.sprite, bgOceanShore.position, null,
                        Color.White, bgOceanShore.rotation, bgOceanShore.center, 1.0f,
                        SpriteEffects.None, 0f);
                    break;
                case 2:
                    spriteBatch.Draw(bgOceanWithIsland.sprite, bgOceanWithIsland.position, null,
                        Color.White, bgOceanWithIsland.rotation, bgOceanWithIsland.center, 1.0f,
                        SpriteEffects.None, 0f);
                    break;
                case 3:
                    spriteBatch.Draw(bgNighttimeOcean.sprite, bgNighttimeOcean.position, null,
                        Color.White, bgNighttimeOcean.rotation, bgNighttimeOcean.center, 1.0f,
                        SpriteEffects.None, 0f);
                    break;
                case 4:
                    spriteBatch.Draw(bgHauntingCliffs.sprite, bgHauntingCliffs.position, null,
                        Color.White, bgHauntingCliffs.rotation, bgHauntingCliffs.center, 1.0f,
                        SpriteEffects.None, 0f);
                    break;
                case 5:
                    spriteBatch.Draw(bgSunsetOcean.sprite, bgSunsetOcean.position, null,
                        Color.White, bgSunsetOcean.rotation, bgSunsetOcean.center, 1.0f,
                        SpriteEffects.None, 0f);
                    break;
                default:
                    break;
            }

            // The window frame is drawn after the scene so it covers it; window 0 and other values
            // draw no frame.
            switch (OptionsMenuScreen.currentWindow)
            {
                case 0:
                    break;
                case 1:
                    spriteBatch.Draw(fgBeachHouse.sprite, fgBeachHouse.position, null,
                        Color.White, fgBeachHouse.rotation, fgBeachHouse.center, 1.0f,
                        SpriteEffects.None, 0f);
                    break;
                case 2:
                    spriteBatch.Draw(fgCruiseShip.sprite, fgCruiseShip.position, null,
                        Color.White, fgCruiseShip.rotation, fgCruiseShip.center, 1.0f,
                        SpriteEffects.None, 0f);
                    break;
                default:
                    break;
            }

            // The unlock sprite is drawn last, above the frame, only in trial mode when the player
            // may buy the game.
            if (Guide.IsTrialMode && OceanScenesGame.CanPlayerBuyGame(ControllingPlayer.Value))
            {
                spriteBatch.Draw(spriteUnlock.sprite, spriteUnlock.position, null,
                        Color.White, spriteUnlock.rotation, spriteUnlock.center, 1.0f,
                        SpriteEffects.None, 0f);

            }


            // The batch must end before the fade below, which draws over the finished frame.
            spriteBatch.End();
            // If the game is transitioning between screens, it will look better
            // if the game world has a less intense opacity.
            if (TransitionPosition > 0)
                ScreenManager.FadeBackBufferToBlack(255 - TransitionAlpha);
        }


        #endregion
    }
}
