/*
 * Checks that one frame after start the background lies under the main menu and the viewport is
 * 1280x720, the size Harness.Render draws into and AssertColor indexes by.
 */
using Microsoft.Xna.Framework;
using Xunit;

namespace OceanScenes.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsTheMainMenuOverTheBackground()
        {
            using (OceanScenesGame game = Harness.Start())
            {
                Assert.Collection(Harness.Manager(game).GetScreens(),
                    screen => Assert.IsType<BackgroundScreen>(screen),
                    screen => Assert.IsType<MainMenuScreen>(screen));
                Assert.Equal(new Point(1280, 720),
                    new Point(game.GraphicsDevice.Viewport.Width, game.GraphicsDevice.Viewport.Height));
            }
        }
    }
}
