/*
 * Drives the gameplay screen through Harness. Each test starts a game, enters a scene for one
 * player with Enter, and then checks one of three things: drawn pixels against the placeholder
 * colours, the clips MonoGame is playing, or the screen left on top after key and pad presses. The
 * option choices in OptionsMenuScreen and Guide.IsTrialMode are static and outlive each game.
 * Harness.Start sets the options, and tests that vary them set them again before each Enter.
 * Leaving a scene through the pause menu takes two half-second steps before only the background
 * and main menu remain.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace OceanScenes.Tests
{
    public class GameplayTests
    {
        // The placeholder colours in src/Content, in the order of the options.
        static readonly Color[] sceneColors = { new Color(90, 160, 220), new Color(210, 190, 140),
            new Color(70, 150, 80), new Color(20, 24, 60), new Color(90, 90, 100), new Color(240, 130, 60) };
        /// <summary>
        /// Each array is indexed by OptionsMenuScreen.currentScene or currentWindow; scenes 1, 2
        /// and 5 share one ripple colour.
        /// </summary>
        static readonly Color[] rippleColors = { new Color(30, 100, 180), new Color(40, 140, 160),
            new Color(40, 140, 160), new Color(15, 35, 90), new Color(50, 65, 85), new Color(40, 140, 160) };
        /// <summary>
        /// Window 0 is Transparent: with no window drawn, the corner pixel shows the scene's own
        /// backdrop colour.
        /// </summary>
        static readonly Color[] windowColors = { Color.Transparent, new Color(130, 90, 50), new Color(230, 230, 235) };
        /// <summary>
        /// Drawn at (300,600) only while the unlock is offered; otherwise the ripple colour shows
        /// there.
        /// </summary>
        static readonly Color unlockColor = new Color(230, 190, 40);

        /// <summary>
        /// Adds a fresh GameplayScreen for that player and runs one 1.5-second update and draw, so
        /// the screen has updated before the caller renders or presses.
        /// </summary>
        static GameplayScreen Enter(OceanScenesGame game, PlayerIndex player)
        {
            GameplayScreen gameplay = new GameplayScreen();
            Harness.Manager(game).AddScreen(gameplay, player);
            Harness.Step(game, 1.5);
            return gameplay;
        }

        [Fact]
        public void EachSceneDrawsItsBackdropMovingRipplesAndWindow()
        {
            using (OceanScenesGame game = Harness.Start())
            {
                for (int scene = 0; scene < 6; scene++)
                {
                    // scene % 3 gives windows 0,1,2,0,1,2, so each window is checked against two
                    // scenes.
                    int window = scene % 3;
                    OptionsMenuScreen.currentScene = scene;
                    OptionsMenuScreen.currentWindow = window;
                    GameplayScreen gameplay = Enter(game, PlayerIndex.One);

                    Color[] pixels = Harness.Render(game);
                    Harness.AssertColor(sceneColors[scene], pixels, 640, 200);
                    Harness.AssertColor(rippleColors[scene], pixels, 300, 500);
                    Harness.AssertColor(window == 0 ? sceneColors[scene] : windowColors[window], pixels, 20, 20);
                    if (scene == 1)
                        Harness.AssertColor(sceneColors[scene], pixels, 300, 420); // beach house: 100 lower
                    if (window == 2)
                    {
                        // The ship rocks the scene down, about half a pixel a frame.
                        Harness.AssertColor(rippleColors[scene], pixels, 300, 365);
                        // Render passes a GameTime with zero elapsed time, so the rocking advances
                        // per draw: 30 draws at about half a pixel each move the scene roughly 15
                        // pixels, enough to bring the backdrop down to y=365.
                        for (int i = 0; i < 30; i++)
                            pixels = Harness.Render(game);
                        Harness.AssertColor(sceneColors[scene], pixels, 300, 365);
                    }

                    GameObject left = Harness.Field<GameObject>(gameplay, "bgRippleLines");
                    GameObject right = Harness.Field<GameObject>(gameplay, "bgRippleLines3");
                    float leftX = left.position.X, rightX = right.position.X;
                    Harness.Render(game);
                    Assert.True(left.position.X < leftX && right.position.X > rightX);

                    // Placed at the wrap points: after one draw, -640 must become 1919 (2559
                    // further right) and 1920 must become -639, so a tile leaving one edge
                    // reappears beyond the other.
                    left.position.X = -640;
                    right.position.X = 1920;
                    Harness.Render(game);
                    Assert.Equal(1919, left.position.X);
                    Assert.Equal(-639, right.position.X);

                    Harness.Manager(game).RemoveScreen(gameplay);
                }
            }
        }

        [Fact]
        public void EachSoundChoiceLoopsItsClipsUntilTheSceneIsLeft()
        {
            // Indexed by currentSound; choice 3 plays nothing, which is the default Harness.Start
            // uses.
            string[][] clips = { new[] { "Sounds/soundBG1", "Sounds/soundBG2" }, new[] { "Sounds/soundBG1" },
                                 new[] { "Sounds/soundBG2" }, new string[0], new[] { "Sounds/soundBG3", "Sounds/soundBG4" } };

            using (OceanScenesGame game = Harness.Start())
            {
                for (int sound = 0; sound < clips.Length; sound++)
                {
                    OptionsMenuScreen.currentSound = sound;
                    GameplayScreen gameplay = Enter(game, PlayerIndex.One);

                    SoundEffectInstance[] playing = Harness.PlayingSounds().ToArray();
                    // Names are sorted, so the order in which the clips started does not matter.
                    Assert.Equal(clips[sound], playing.Select(Harness.ClipName).OrderBy(name => name));
                    Assert.All(playing, clip => Assert.True(clip.IsLooped && clip.State == SoundState.Playing));

                    // Half a second after ExitScreen the pool must be empty and every clip
                    // captured above stopped, so leaving the scene ends its loops.
                    gameplay.ExitScreen();
                    Harness.Step(game, 0.5);
                    Assert.Empty(Harness.PlayingSounds());
                    Assert.All(playing, clip => Assert.Equal(SoundState.Stopped, clip.State));
                }
            }
        }

        [Fact]
        public void PauseDarkensTheSceneResumesAndExitsToTheMainMenu()
        {
            // Sound choice 0 starts two looping clips; the last assertion shows that exiting
            // through the pause menu stops them.
            using (OceanScenesGame game = Harness.Start(sound: 0))
            {
                GameplayScreen gameplay = Enter(game, PlayerIndex.One);

                // Escape pauses. The pause menu is a popup, so the scene keeps the Active state
                // but loses focus.
                Harness.Press(gameplay, Keys.Escape);
                PauseMenuScreen pause = Assert.IsType<PauseMenuScreen>(Harness.Top(game));
                Harness.Step(game, 0.5);
                Assert.Equal(ScreenState.Active, gameplay.ScreenState);
                // Black at alpha 170 leaves (255-170)/255 = 1/3 of each channel: (90,160,220)
                // gives about (30,53,73), within AssertColor's tolerance of 2.
                Assert.False(gameplay.IsActive);
                // Drawn under a black fade of alpha 170: a third of the ocean's colour is left.
                Harness.AssertColor(new Color(30, 53, 73), Harness.Render(game), 640, 200);

                Harness.Press(pause, Keys.Enter);
                Harness.Step(game, 0.5);
                Assert.Same(gameplay, Harness.Top(game));
                Assert.True(gameplay.IsActive);

                Harness.Press(gameplay, Keys.Escape);
                pause = Assert.IsType<PauseMenuScreen>(Harness.Top(game));
                // Up from the first entry reaches the last one, Exit to Menu, and choosing it puts
                // a LoadingScreen on top.
                Harness.Press(pause, Keys.Up);
                Harness.Press(pause, Keys.Enter);
                Assert.IsType<LoadingScreen>(Harness.Top(game));

                Harness.Step(game, 0.5);
                Harness.Step(game, 0.5);
                Assert.Collection(Harness.Manager(game).GetScreens(),
                    screen => Assert.IsType<BackgroundScreen>(screen),
                    screen => Assert.IsType<MainMenuScreen>(screen));
                Assert.Empty(Harness.PlayingSounds());
            }
        }

        /// <summary>
        /// Presses pad X in the scene, then chooses the pause menu's second entry, and gives back
        /// what the marketplace was asked.
        /// </summary>
        static string AskToUnlock(OceanScenesGame game, GameplayScreen gameplay, PlayerIndex player)
        {
            // Guide.ShowMarketplace reports each request as a console line, so Console.Out is
            // captured here. The finally block restores it even when an assertion fails.
            TextWriter console = Console.Out;
            StringWriter asked = new StringWriter();
            Console.SetOut(asked);
            try
            {
                // Pad X counts for that player only; the keyboard presses after it count for every
                // player.
                Harness.Press(gameplay, player, Buttons.X);
                Harness.Press(gameplay, Keys.Escape);
                GameScreen pause = Assert.IsType<PauseMenuScreen>(Harness.Top(game));
                // Down selects the second entry: the unlock while it is offered, Exit to Menu
                // otherwise.
                Harness.Press(pause, Keys.Down);
                Harness.Press(pause, Keys.Enter);
            }
            finally
            {
                Console.SetOut(console);
            }
            return asked.ToString();
        }

        [Fact]
        public void TrialOffersTheUnlockToAPlayerAllowedToBuy()
        {
            using (OceanScenesGame game = Harness.Start())
            {
                GameplayScreen gameplay = Enter(game, PlayerIndex.One);
                Harness.AssertColor(unlockColor, Harness.Render(game), 300, 600);

                // One entry per request; a trailing carriage return would not affect the Contains
                // check.
                string[] asked = AskToUnlock(game, gameplay, PlayerIndex.One)
                    .Split('\n', StringSplitOptions.RemoveEmptyEntries);

                // Two requests, one from pad X in the scene and one from the pause menu entry,
                // each naming PlayerIndex.One.
                Assert.Equal(2, asked.Length);
                Assert.All(asked, line => Assert.Contains("One", line));
                Assert.True(((PauseMenuScreen)Harness.Top(game)).IsExiting);
                Assert.True(Guide.IsTrialMode);
            }
        }

        [Fact]
        public void NoUnlockForAPaidCopyOrAPlayerWithoutAProfile()
        {
            using (OceanScenesGame game = Harness.Start())
            {
                // Case false is a trial copy played by Two, who has no signed-in profile; case
                // true is a paid copy played by One.
                foreach (bool paid in new[] { false, true })
                {
                    PlayerIndex player = paid ? PlayerIndex.One : PlayerIndex.Two;
                    Guide.IsTrialMode = !paid;
                    try
                    {
                        GameplayScreen gameplay = Enter(game, player);
                        Harness.AssertColor(rippleColors[0], Harness.Render(game), 300, 600);

                        Assert.Equal("", AskToUnlock(game, gameplay, player));
                        // Without the unlock entry, the second entry is Exit to Menu.
                        Assert.IsType<LoadingScreen>(Harness.Top(game));
                        // Two steps let the loading screen finish, so the next case enters the
                        // scene over the main menu again.
                        Harness.Step(game, 0.5);
                        Harness.Step(game, 0.5);
                    }
                    finally
                    {
                        // The flag is static, so it is put back to true for the next case and
                        // later tests.
                        Guide.IsTrialMode = true;
                    }
                }
            }
        }
    }
}
