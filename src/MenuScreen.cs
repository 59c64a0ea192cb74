/*
 * Base screen for menus: it keeps an ordered list of MenuEntry objects and one selected index, and
 * derived screens fill the list through MenuEntries. HandleInput moves the index with wrap-around
 * and sends select or cancel to the entry or to OnCancel. Update tells each entry whether it is
 * selected so that its fade can move, and Draw lays out the entries, title and tooltip, sliding
 * them with the screen transition. When flagShowScreenShots is set, Draw also shows one of 18
 * preview textures, picked by OptionsMenuScreen.currentWindow and currentScene. LoadContent must
 * run before such a Draw, because the preview objects are null until then.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;

namespace OceanScenes
{
    /// <summary>
    /// Base class for screens that contain a menu of options. The user can
    /// move up and down to select an entry, or cancel to back out of the screen.
    /// </summary>
    abstract class MenuScreen : GameScreen
    {
        #region Fields

        /// <summary>
        /// The list order is both the drawing order, top to bottom, and the order that up and down
        /// move through.
        /// </summary>
        List<MenuEntry> menuEntries = new List<MenuEntry>();
        /// <summary>
        /// Index into menuEntries; HandleInput wraps it into 0..Count-1 as long as the list holds
        /// at least one entry.
        /// </summary>
        int selectedEntry = 0;
        /// <summary>
        /// Drawn at 1.25 scale above the entries, with the tooltip just under it.
        /// </summary>
        string menuTitle;
        string menuTooltip;
        
        /// <summary>
        /// Created on the first LoadContent and reused after that; it loads the preview textures
        /// from the "Content" root.
        /// </summary>
        ContentManager content;
        
        /// <summary>
        /// Previews drawn when OptionsMenuScreen.currentWindow is 0, picked by currentScene 0 to 5
        /// in the order declared here.
        /// </summary>
        GameObject ssOcean, ssOceanShore, ssOceanWithIsland, ssNighttimeOcean, ssHauntingCliffs, ssSunsetOcean;
        /// <summary>
        /// The same six scenes in the same order, used when currentWindow is 1.
        /// </summary>
        GameObject ssOceanBH, ssOceanShoreBH, ssOceanWithIslandBH, ssNighttimeOceanBH, ssHauntingCliffsBH, ssSunsetOceanBH;
        /// <summary>
        /// The same six scenes in the same order, used when currentWindow is 2.
        /// </summary>
        GameObject ssOceanCS, ssOceanShoreCS, ssOceanWithIslandCS, ssNighttimeOceanCS, ssHauntingCliffsCS, ssSunsetOceanCS;

        /// <summary>
        /// Public so other code can turn the preview on; Draw shows a preview only while it is
        /// true, and the event-handler OnCancel sets it back to false.
        /// </summary>
        public bool flagShowScreenShots = false;

        #endregion

        #region Properties


        /// <summary>
        /// Gets the list of menu entries, so derived classes can add
        /// or change the menu contents.
        /// </summary>
        protected IList<MenuEntry> MenuEntries
        {
            // Returns the live list rather than a copy, so entries a derived class adds are the
            // ones HandleInput, Update and Draw use.
            get { return menuEntries; }
        }


        #endregion

        #region Initialization


        /// <summary>
        /// Constructor.
        /// </summary>
        public MenuScreen(string menuTitle, string menuTooltip)
        {

            // Both strings are kept and redrawn every frame; the constructor does not check them
            // for null.
            this.menuTitle = menuTitle;
            this.menuTooltip = menuTooltip;

            // Half-second transitions both ways; Draw turns TransitionPosition and TransitionAlpha
            // into slide offsets and fades.
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        /// <summary>
        /// Loads all 18 preview textures at once; ContentManager.Load throws if an asset name is
        /// missing from the content project.
        /// </summary>
        public override void LoadContent()
        {
            // Checking first means a second LoadContent call reuses the same ContentManager
            // instead of making another one.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

           

            // Every preview gets the same position (930, 540), because Draw shows at most one of
            // them in a frame.
            ssOcean = new GameObject(content.Load<Texture2D>("ssOcean"));
            ssOcean.position = new Vector2(930, 540);

            ssOceanShore = new GameObject(content.Load<Texture2D>("ssOceanShore"));
            ssOceanShore.position = new Vector2(930, 540);

            ssOceanWithIsland = new GameObject(content.Load<Texture2D>("ssOceanWithIsland"));
            ssOceanWithIsland.position = new Vector2(930, 540);
           
            ssNighttimeOcean = new GameObject(content.Load<Texture2D>("ssNighttimeOcean"));
            ssNighttimeOcean.position = new Vector2(930, 540);
            
            ssHauntingCliffs = new GameObject(content.Load<Texture2D>("ssHauntingCliffs"));
            ssHauntingCliffs.position = new Vector2(930, 540);
            
            ssSunsetOcean = new GameObject(content.Load<Texture2D>("ssSunsetOcean"));
            ssSunsetOcean.position = new Vector2(930, 540);
            
            // Second set of six, in the same scene order as the first, for currentWindow 1.
            ssOceanBH = new GameObject(content.Load<Texture2D>("ssOceanBH"));
            ssOceanBH.position = new Vector2(930, 540);
            
            ssOceanShoreBH = new GameObject(content.Load<Texture2D>("ssOceanShoreBH"));
            ssOceanShoreBH.position = new Vector2(930, 540);
            
            ssOceanWithIslandBH = new GameObject(content.Load<Texture2D>("ssOceanWithIslandBH"));
            ssOceanWithIslandBH.position = new Vector2(930, 540);
            
            ssNighttimeOceanBH = new GameObject(content.Load<Texture2D>("ssNighttimeOceanBH"));
            ssNighttimeOceanBH.position = new Vector2(930, 540);
          
            ssHauntingCliffsBH = new GameObject(content.Load<Texture2D>("ssHauntingCliffsBH"));
            ssHauntingCliffsBH.position = new Vector2(930, 540);
            
            ssSunsetOceanBH = new GameObject(content.Load<Texture2D>("ssSunsetOceanBH"));
            ssSunsetOceanBH.position = new Vector2(930, 540);
            

            // Third set of six, in the same scene order, for currentWindow 2.
            ssOceanCS = new GameObject(content.Load<Texture2D>("ssOceanCS"));
            ssOceanCS.position = new Vector2(930, 540);

            ssOceanShoreCS = new GameObject(content.Load<Texture2D>("ssOceanShoreCS"));
            ssOceanShoreCS.position = new Vector2(930, 540);

            ssOceanWithIslandCS = new GameObject(content.Load<Texture2D>("ssOceanWithIslandCS"));
            ssOceanWithIslandCS.position = new Vector2(930, 540);

            ssNighttimeOceanCS = new GameObject(content.Load<Texture2D>("ssNighttimeOceanCS"));
            ssNighttimeOceanCS.position = new Vector2(930, 540);

            ssHauntingCliffsCS = new GameObject(content.Load<Texture2D>("ssHauntingCliffsCS"));
            ssHauntingCliffsCS.position = new Vector2(930, 540);

            ssSunsetOceanCS = new GameObject(content.Load<Texture2D>("ssSunsetOceanCS"));
            ssSunsetOceanCS.position = new Vector2(930, 540);
        }

        #endregion

        #region Handle Input


        /// <summary>
        /// Responds to user input, changing the selected entry and accepting
        /// or cancelling the menu.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            // Move to the previous menu entry?
            if (input.IsMenuUp(ControllingPlayer))
            {
                // Moving up from the first entry wraps to the last: with 3 entries, 0 becomes -1,
                // which becomes 2.
                selectedEntry--;

                if (selectedEntry < 0)
                    selectedEntry = menuEntries.Count - 1;
            }

            // Move to the next menu entry?
            if (input.IsMenuDown(ControllingPlayer))
            {
                // Moving down from the last entry wraps to the first: with 3 entries, 2 becomes 3,
                // which becomes 0. Both checks run, so up and down pressed in the same frame
                // cancel out.
                selectedEntry++;

                if (selectedEntry >= menuEntries.Count)
                    selectedEntry = 0;
            }

            // Filled by whichever check reports input, so the handler knows which player acted.
            PlayerIndex playerIndex;

            // Accept or cancel the menu? We pass in our ControllingPlayer, which may
            // either be null (to accept input from any player) or a specific index.
            // If we pass a null controlling player, the InputState helper returns to
            // us which player actually provided the input. We pass that through to
            // OnSelectEntry and OnCancel, so they can tell which player triggered them.
            if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
            {
                // Select is checked first, and the else means select and cancel in the same frame
                // only trigger select.
                OnSelectEntry(selectedEntry, playerIndex);
            }
            else if (input.IsMenuCancel(ControllingPlayer, out playerIndex))
            {
                OnCancel(playerIndex);
            }
        }


        /// <summary>
        /// Handler for when the user has chosen a menu entry.
        /// </summary>
        protected virtual void OnSelectEntry(int entryIndex, PlayerIndex playerIndex)
        {
            // Hands the choice to the entry itself, which raises its Selected event with the
            // player that chose it.
            menuEntries[entryIndex].OnSelectEntry(playerIndex); 
        }


        /// <summary>
        /// Handler for when the user has cancelled the menu.
        /// </summary>
        protected virtual void OnCancel(PlayerIndex playerIndex)
        {
            // Default cancel calls ExitScreen; since the method is virtual, derived screens can
            // replace this behavior.
            ExitScreen();
        }


        /// <summary>
        /// Helper overload makes it easy to use OnCancel as a MenuEntry event handler.
        /// </summary>
        protected void OnCancel(object sender, PlayerIndexEventArgs e)
        {

            // Clearing the flag first stops Draw from showing a preview while this screen
            // transitions away.
            flagShowScreenShots = false;
           
            // Passes on to the virtual overload, so any override of OnCancel also applies when
            // cancel is wired as an entry event.
            OnCancel(e.PlayerIndex); 
        }


        #endregion

        #region Update and Draw

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Runs the GameScreen update first, so IsActive and the transition values are current
            // before the entries use them.
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            // Update each nested MenuEntry object.
            for (int i = 0; i < menuEntries.Count; i++)
            {
                // When the screen is not active, no entry counts as selected, so every entry fades
                // back to its unselected size.
                bool isSelected = IsActive && (i == selectedEntry);
                
                menuEntries[i].Update(this, isSelected, gameTime);
            }
        }


        /// <summary>
        /// Draws the menu.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {

            // Sets presence to AtMenu for every signed-in gamer on each Draw call, not only once.
            foreach (SignedInGamer gamer in SignedInGamer.SignedInGamers)
            {
                gamer.Presence.PresenceMode = GamerPresenceMode.AtMenu;
            }

            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;

            // Left edge and vertical middle of the first entry; each entry after it sits lower by
            // the height of the one before.
            Vector2 position = new Vector2(150, 530);
            
            // update the position of the screen based on the transition time.
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);

            // Squaring gives an eased slide: while transitioning on, entries start up to 256 px
            // left; otherwise they move right by up to 512. With TransitionPosition 0.5 the offset
            // is 0.25, which is 64 px left or 128 px right.
            if (ScreenState == ScreenState.TransitionOn)
                position.X -= transitionOffset * 256;
            else
                position.X += transitionOffset * 512;
            
            // Draw each menu entry in turn.
            spriteBatch.Begin();

            // Entries are drawn inside the same Begin/End batch as the title, tooltip and preview.
            for (int i = 0; i < menuEntries.Count; i++)
            {
                MenuEntry menuEntry = menuEntries[i];

                // Uses the same rule as Update, so the color in Draw matches the fade that Update
                // drives.
                bool isSelected = IsActive && (i == selectedEntry);

                // MenuEntry.Draw places its origin at half the line spacing, so position.Y is the
                // middle of the text line.
                menuEntry.Draw(this, position, isSelected, gameTime);
                
                // Moves down by the entry's own height, which is the font's LineSpacing unless a
                // subclass overrides GetHeight.
                position.Y += menuEntry.GetHeight(this);
                
            }


            // position for title here
            Vector2 titlePosition = new Vector2(150, 420);


            // Top-left origin, so titlePosition is the corner of the text and not its center.
            Vector2 titleOrigin = Vector2.Zero;
            // The title fades with TransitionAlpha, like the entries do.
            Color titleColor = new Color(255, 255, 255, TransitionAlpha);
            float titleScale = 1.25f;
            // The title rises by up to 100 px during a transition; an offset of 0.25 lifts it 25
            // px.
            titlePosition.Y -= transitionOffset * 100;

            spriteBatch.DrawString(font, menuTitle, titlePosition, titleColor, 0,
                titleOrigin, titleScale, SpriteEffects.None, 0);

            // Draw tooltip, y position just below the title

            Vector2 textPosition = new Vector2(170, 465);
            // Top-left origin, like the title, with the tooltip starting 20 px further right.
            Vector2 tipOrigin = Vector2.Zero;
            // Fixed RGB color with the same transition alpha, so the tooltip fades in step with
            // the title.
            Color tipColor = new Color(70, 130, 180, TransitionAlpha);
            // Drawn smaller than the entries, which draw at scale 1 or slightly more.
            float tipScale = 0.85f;
            // Uses the same lift as the title, so the two move together and keep their gap.
            textPosition.Y -= transitionOffset * 100;

            // Drawn after the entries, so if they overlap it appears on top of them.
            spriteBatch.DrawString(font, menuTooltip, textPosition, tipColor, 0,
                tipOrigin, tipScale, SpriteEffects.None, 0);


            // Draw optional screen shot
            if (flagShowScreenShots == true)
            {
                // currentWindow picks the set and currentScene picks the scene; values outside 0
                // to 2 or 0 to 5 draw no preview.
                if (OptionsMenuScreen.currentWindow == 0)
                {
                    
                    if (OptionsMenuScreen.currentScene == 0)
                         {
                           spriteBatch.Draw(ssOcean.sprite, ssOcean.position, null, Color.White,
                    ssOcean.rotation, ssOcean.center, 1.0f, SpriteEffects.None, 0f);
                         }
                         else if (OptionsMenuScreen.currentScene == 1)
                        {
                           spriteBatch.Draw(ssOceanShore.sprite, ssOceanShore.position, null, Color.White,
                    ssOceanShore.rotation, ssOceanShore.center, 1.0f, SpriteEffects.None, 0f);
                        }
                         else if (OptionsMenuScreen.currentScene == 2)
                        {
                           spriteBatch.Draw(ssOceanWithIsland.sprite, ssOceanWithIsland.position, null, Color.White,
                    ssOceanWithIsland.rotation, ssOceanWithIsland.center, 1.0f, SpriteEffects.None, 0f);
                        }
                         else if (OptionsMenuScreen.currentScene == 3)
                         {
                           spriteBatch.Draw(ssNighttimeOcean.sprite, ssNighttimeOcean.position, null, Color.White,
                    ssNighttimeOcean.rotation, ssNighttimeOcean.center, 1.0f, SpriteEffects.None, 0f);
                        }
                        else if (OptionsMenuScreen.currentScene == 4)
                        {
                           spriteBatch.Draw(ssHauntingCliffs.sprite, ssHauntingCliffs.position, null, Color.White,
                    ssHauntingCliffs.rotation, ssHauntingCliffs.center, 1.0f, SpriteEffects.None, 0f);
                        }
                        else if (OptionsMenuScreen.currentScene == 5)
                        {
                            spriteBatch.Draw(ssSunsetOcean.sprite, ssSunsetOcean.position, null, Color.White,
                    ssSunsetOcean.rotation, ssSunsetOcean.center, 1.0f, SpriteEffects.None, 0f);
                         }
                   
                }
                else if (OptionsMenuScreen.currentWindow == 1)
                {
                    if (OptionsMenuScreen.currentScene == 0)
                    {
                        spriteBatch.Draw(ssOceanBH.sprite, ssOceanBH.position, null, Color.White,
                 ssOceanBH.rotation, ssOceanBH.center, 1.0f, SpriteEffects.None, 0f);
                    }
                    else if (OptionsMenuScreen.currentScene == 1)
                    {
                        spriteBatch.Draw(ssOceanShoreBH.sprite, ssOceanShoreBH.position, null, Color.White,
                 ssOceanShoreBH.rotation, ssOceanShoreBH.center, 1.0f, SpriteEffects.None, 0f);
                    }
                    else if (OptionsMenuScreen.currentScene == 2)
                    {
                        spriteBatch.Draw(ssOceanWithIslandBH.sprite, ssOceanWithIslandBH.position, null, Color.White,
                 ssOceanWithIslandBH.rotation, ssOceanWithIslandBH.center, 1.0f, SpriteEffects.None, 0f);
                    }
                    else if (OptionsMenuScreen.currentScene == 3)
                    {
                        spriteBatch.Draw(ssNighttimeOceanBH.sprite, ssNighttimeOceanBH.position, null, Color.White,
                 ssNighttimeOceanBH.rotation, ssNighttimeOceanBH.center, 1.0f, SpriteEffects.None, 0f);
                    }
                    else if (OptionsMenuScreen.currentScene == 4)
                    {
                        spriteBatch.Draw(ssHauntingCliffsBH.sprite, ssHauntingCliffsBH.position, null, Color.White,
                 ssHauntingCliffsBH.rotation, ssHauntingCliffsBH.center, 1.0f, SpriteEffects.None, 0f);
                    }
                    else if (OptionsMenuScreen.currentScene == 5)
                    {
                        spriteBatch.Draw(ssSunsetOceanBH.sprite, ssSunsetOceanBH.position, null, Color.White,
                 ssSunsetOceanBH.rotation, ssSunsetOceanBH.center, 1.0f, SpriteEffects.None, 0f);
                    }

                }
                else if (OptionsMenuScreen.currentWindow == 2)
                {
                    if (OptionsMenuScreen.currentScene == 0)
                    {
                        spriteBatch.Draw(ssOceanCS.sprite, ssOceanCS.position, null, Color.White,
                 ssOceanCS.rotation, ssOceanCS.center, 1.0f, SpriteEffects.None, 0f);
                    }
                    else if (OptionsMenuScreen.currentScene == 1)
                    {
                        spriteBatch.Draw(ssOceanShoreCS.sprite, ssOceanShoreCS.position, null, Color.White,
                 ssOceanShoreCS.rotation, ssOceanShoreCS.center, 1.0f, SpriteEffects.None, 0f);
                    }
                    else if (OptionsMenuScreen.currentScene == 2)
                    {
                        spriteBatch.Draw(ssOceanWithIslandCS.sprite, ssOceanWithIslandCS.position, null, Color.White,
                 ssOceanWithIslandCS.rotation, ssOceanWithIslandCS.center, 1.0f, SpriteEffects.None, 0f);
                    }
                    else if (OptionsMenuScreen.currentScene == 3)
                    {
                        spriteBatch.Draw(ssNighttimeOceanCS.sprite, ssNighttimeOceanCS.position, null, Color.White,
                 ssNighttimeOceanCS.rotation, ssNighttimeOceanCS.center, 1.0f, SpriteEffects.None, 0f);
                    }
                    else if (OptionsMenuScreen.currentScene == 4)
                    {
                        spriteBatch.Draw(ssHauntingCliffsCS.sprite, ssHauntingCliffsCS.position, null, Color.White,
                 ssHauntingCliffsCS.rotation, ssHauntingCliffsCS.center, 1.0f, SpriteEffects.None, 0f);
                    }
                    else if (OptionsMenuScreen.currentScene == 5)
                    {
                        spriteBatch.Draw(ssSunsetOceanCS.sprite, ssSunsetOceanCS.position, null, Color.White,
                 ssSunsetOceanCS.rotation, ssSunsetOceanCS.center, 1.0f, SpriteEffects.None, 0f);
                    }

                }


            }

            // Closes the batch opened before the entries; nothing is drawn on screen until it is
            // flushed here.
            spriteBatch.End();
        }


        #endregion
    }
}
