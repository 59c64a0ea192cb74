/*
 * Drives the main menu and the options screen with key and pad presses through Harness. The tests
 * check which screen ends up on top, who controls it, and how the static option choices step.
 * SteppingAChoiceWrapsAtItsEnd needs no game: HandleInput alone moves the selection and changes
 * the statics.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace OceanScenes.Tests
{
    public class MenuTests
    {
        [Fact]
        public void OptionsOpensTheOptionsScreenWithItsPreviewOverTheMainMenu()
        {
            using (OceanScenesGame game = Harness.Start())
            {
                GameScreen menu = Harness.Top(game);
                // Down then Enter chooses the second entry, Options. Keyboard presses count for
                // every player, and PlayerIndex.One, the first, becomes the controller.
                Harness.Press(menu, Keys.Down);
                Harness.Press(menu, Keys.Enter);

                OptionsMenuScreen options = Assert.IsType<OptionsMenuScreen>(Harness.Top(game));
                Assert.Equal(PlayerIndex.One, options.ControllingPlayer);
                Assert.True(options.flagShowScreenShots);

                // Unlike a popup, Options sends the menu to Hidden, while the background, first in
                // the list, stays Active.
                Harness.Step(game, 0.5);
                Assert.Equal(ScreenState.Hidden, menu.ScreenState);
                Assert.Equal(ScreenState.Active, Harness.Manager(game).GetScreens()[0].ScreenState);
            }
        }

        [Fact]
        public void PlayLoadsTheGameplayScreenForThePlayerWhoChoseIt()
        {
            using (OceanScenesGame game = Harness.Start())
            {
                // Pad A for player Two alone selects Play, so the gameplay screen that loading
                // leaves must be controlled by Two.
                Harness.Press(Harness.Top(game), PlayerIndex.Two, Buttons.A);
                Assert.IsType<LoadingScreen>(Harness.Top(game));

                Harness.Step(game, 0.5);
                Harness.Step(game, 0.5);

                // Loading leaves no other screen: the background and menu are gone.
                GameScreen gameplay = Assert.Single(Harness.Manager(game).GetScreens());
                Assert.IsType<GameplayScreen>(gameplay);
                Assert.Equal(PlayerIndex.Two, gameplay.ControllingPlayer);
            }
        }

        [Fact]
        public void SteppingAChoiceWrapsAtItsEnd()
        {
            // The choices are static and shared with other tests, so they are set first.
            OptionsMenuScreen.currentScene = 0;
            OptionsMenuScreen.currentWindow = 0;
            OptionsMenuScreen.currentSound = 0;
            OptionsMenuScreen options = new OptionsMenuScreen();

            Harness.Press(options, Keys.Enter);
            Assert.Equal(1, OptionsMenuScreen.currentScene);
            // Six Enters in all bring the scene from 0 back to 0, so six scenes; likewise three
            // windows and five sounds below.
            for (int i = 1; i < 6; i++)
                Harness.Press(options, Keys.Enter);
            Assert.Equal(0, OptionsMenuScreen.currentScene);

            Harness.Press(options, Keys.Down);
            for (int i = 0; i < 2; i++)
                Harness.Press(options, Keys.Enter);
            Assert.Equal(2, OptionsMenuScreen.currentWindow);
            Harness.Press(options, Keys.Enter);
            Assert.Equal(0, OptionsMenuScreen.currentWindow);

            Harness.Press(options, Keys.Down);
            for (int i = 0; i < 4; i++)
                Harness.Press(options, Keys.Enter);
            Assert.Equal(4, OptionsMenuScreen.currentSound);
            Harness.Press(options, Keys.Enter);
            Assert.Equal(0, OptionsMenuScreen.currentSound);
        }

        [Fact]
        public void BackTurnsThePreviewOffAndLeaves()
        {
            using (OceanScenesGame game = Harness.Start())
            {
                OptionsMenuScreen options = new OptionsMenuScreen();
                Harness.Manager(game).AddScreen(options, PlayerIndex.One);
                Harness.Step(game, 0.5);

                // Up from the first entry reaches Back. Choosing it turns the preview off and
                // exits, and the screen is gone half a second later.
                Harness.Press(options, Keys.Up);
                Harness.Press(options, Keys.Enter);
                Assert.False(options.flagShowScreenShots);

                Harness.Step(game, 0.5);
                Assert.DoesNotContain(options, Harness.Manager(game).GetScreens());
                Assert.IsType<MainMenuScreen>(Harness.Top(game));
            }
        }
    }
}
