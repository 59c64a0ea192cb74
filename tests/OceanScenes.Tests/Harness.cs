using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

// MonoGame allows one Game at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OceanScenes.Tests
{
    /// <summary>
    /// Starts the game, steps its screens, presses keys and buttons, and reads what it draws.
    /// </summary>
    static class Harness
    {
        /// <summary>
        /// Starts the game for one frame, with the options at their first choices.
        /// </summary>
        public static OceanScenesGame Start(int scene = 0, int window = 0, int sound = 3)
        {
            OptionsMenuScreen.currentScene = scene;
            OptionsMenuScreen.currentWindow = window;
            OptionsMenuScreen.currentSound = sound;

            // A disposed game shuts MonoGame's audio down for good: mark it unstarted, so that
            // the next game starts it again.
            typeof(SoundEffect).GetField("_systemState", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, 0);

            OceanScenesGame game = new OceanScenesGame();
            game.RunOneFrame();
            return game;
        }

        public static ScreenManager Manager(Game game)
        {
            return game.Components.OfType<ScreenManager>().Single();
        }

        public static GameScreen Top(Game game)
        {
            return Manager(game).GetScreens().Last();
        }

        /// <summary>
        /// One update and draw of the screen manager, that many seconds long.
        /// </summary>
        public static void Step(Game game, double seconds)
        {
            GameTime gameTime = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(seconds));
            Manager(game).Update(gameTime);
            Manager(game).Draw(gameTime);
        }

        /// <summary>
        /// A new key press on the one keyboard, which counts for every player.
        /// </summary>
        public static void Press(GameScreen screen, Keys key)
        {
            InputState input = new InputState();
            for (int i = 0; i < InputState.MaxInputs; i++)
                input.CurrentKeyboardStates[i] = new KeyboardState(key);
            screen.HandleInput(input);
        }

        /// <summary>
        /// A new button press on that player's gamepad.
        /// </summary>
        public static void Press(GameScreen screen, PlayerIndex player, Buttons button)
        {
            InputState input = new InputState();
            input.CurrentGamePadStates[(int)player] = Pad(button);
            screen.HandleInput(input);
        }

        public static GamePadState Pad(Buttons button)
        {
            return new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, button);
        }

        /// <summary>
        /// Draws every screen once into a 1280x720 target and gives back its pixels.
        /// </summary>
        public static Color[] Render(Game game)
        {
            GraphicsDevice device = game.GraphicsDevice;
            using (RenderTarget2D target = new RenderTarget2D(device, 1280, 720))
            {
                device.SetRenderTarget(target);
                Manager(game).Draw(new GameTime());
                device.SetRenderTarget(null);

                Color[] pixels = new Color[1280 * 720];
                target.GetData(pixels);
                return pixels;
            }
        }

        public static void AssertColor(Color expected, Color[] pixels, int x, int y)
        {
            Color actual = pixels[y * 1280 + x];
            Assert.True(Math.Abs(expected.R - actual.R) <= 2 && Math.Abs(expected.G - actual.G) <= 2 &&
                        Math.Abs(expected.B - actual.B) <= 2,
                        "at " + x + "," + y + ": expected " + expected + ", drawn " + actual);
        }

        /// <summary>
        /// The clips that MonoGame is playing, by content name.
        /// </summary>
        public static List<SoundEffectInstance> PlayingSounds()
        {
            Type pool = typeof(SoundEffect).Assembly.GetType("Microsoft.Xna.Framework.Audio.SoundEffectInstancePool");
            System.Collections.IList playing = (System.Collections.IList)pool
                .GetField("_playingInstances", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            return playing.Cast<SoundEffectInstance>().ToList();
        }

        public static string ClipName(SoundEffectInstance instance)
        {
            SoundEffect effect = (SoundEffect)typeof(SoundEffectInstance)
                .GetField("_effect", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(instance);
            return effect.Name.Replace('\\', '/');
        }

        /// <summary>
        /// A private field of a first-commit class, such as a ripple tile of GameplayScreen.
        /// </summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }
    }
}
