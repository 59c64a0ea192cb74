/*
 * Checks the screen framework on its own. It covers how a screen's state and alpha follow stepped
 * time, how a popup keeps the screen below drawn but unfocused, and how InputState counts presses
 * per player. Each Harness.Step is one update and draw of the given length.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace OceanScenes.Tests
{
    public class ScreenFrameworkTests
    {
        [Fact]
        public void ScreenTransitionsOnToActiveAndIsRemovedOnceItHasTransitionedOff()
        {
            using (OceanScenesGame game = Harness.Start())
            {
                GameScreen menu = Harness.Top(game);
                Assert.Equal(ScreenState.TransitionOn, menu.ScreenState);

                Harness.Step(game, 0.5);
                Assert.Equal(ScreenState.Active, menu.ScreenState);
                Assert.Equal(255, menu.TransitionAlpha);
                Assert.True(menu.IsActive);

                menu.ExitScreen();
                // After a quarter second the menu is still fading and listed; after a second
                // quarter it is gone, so its transition off takes more than 0.25 s and at most 0.5
                // s.
                Harness.Step(game, 0.25);
                Assert.Equal(ScreenState.TransitionOff, menu.ScreenState);
                Assert.Contains(menu, Harness.Manager(game).GetScreens());

                Harness.Step(game, 0.25);
                Assert.DoesNotContain(menu, Harness.Manager(game).GetScreens());
            }
        }

        [Fact]
        public void PopupLeavesTheScreenUnderItDrawnButWithoutFocus()
        {
            using (OceanScenesGame game = Harness.Start())
            {
                GameScreen menu = Harness.Top(game);
                PauseMenuScreen popup = new PauseMenuScreen();
                Harness.Manager(game).AddScreen(popup, PlayerIndex.One);
                Harness.Step(game, 0.5);

                Assert.Equal(ScreenState.Active, menu.ScreenState);
                Assert.False(menu.IsActive);
                Assert.True(popup.IsActive);
            }
        }

        [Fact]
        public void InputCountsNewPressesOnlyAndForTheGivenPlayer()
        {
            InputState input = new InputState();
            PlayerIndex player;

            input.CurrentGamePadStates[1] = Harness.Pad(Buttons.A);
            // A null player checks every player and reports the one that pressed: index 1,
            // PlayerIndex.Two.
            Assert.True(input.IsMenuSelect(null, out player));
            Assert.Equal(PlayerIndex.Two, player);
            Assert.False(input.IsMenuSelect(PlayerIndex.One, out player));

            // With A also down in the last state, the press is no longer new.
            input.LastGamePadStates[1] = Harness.Pad(Buttons.A);
            Assert.False(input.IsMenuSelect(PlayerIndex.Two, out player));

            for (int i = 0; i < InputState.MaxInputs; i++)
                input.CurrentKeyboardStates[i] = new KeyboardState(Keys.Escape);
            // With every keyboard slot pressed, the null query reports PlayerIndex.One, the first
            // checked. Escape also pauses for any player, but it is not menu down.
            Assert.True(input.IsMenuCancel(null, out player));
            Assert.Equal(PlayerIndex.One, player);
            Assert.True(input.IsPauseGame(PlayerIndex.Three));
            Assert.False(input.IsMenuDown(null));
        }
    }
}
