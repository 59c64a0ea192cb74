using System;
using Microsoft.Xna.Framework;

namespace OceanScenes
{
    /// <summary>
    /// The options screen chooses the scene, the window and the sounds. Each entry shows
    /// its current choice, and selecting it steps to the next one. MenuScreen draws the
    /// preview of the chosen window and scene while this screen is open.
    /// </summary>
    class OptionsMenuScreen : MenuScreen
    {
        #region Fields

        MenuEntry sceneMenuEntry;
        MenuEntry windowMenuEntry;
        MenuEntry soundMenuEntry;

        /// <summary>
        /// In the order of the indices that GameplayScreen and MenuScreen use.
        /// </summary>
        static string[] scenes = { "Ocean", "Ocean Shore", "Ocean With Island",
                                   "Nighttime Ocean", "Haunting Cliffs", "Sunset Ocean" };
        static string[] windows = { "None", "Beach House", "Cruise Ship" };
        static string[] sounds = { "Clips 1 and 2", "Clip 1", "Clip 2", "None", "Clips 3 and 4" };

        /// <summary>
        /// The choices, kept while the game runs.
        /// </summary>
        public static int currentScene = 0;
        public static int currentWindow = 0;
        public static int currentSound = 0;

        #endregion

        #region Initialization


        /// <summary>
        /// Constructor.
        /// </summary>
        public OptionsMenuScreen()
            : base("Options", "Select an entry to change it.")
        {
            sceneMenuEntry = new MenuEntry(string.Empty);
            windowMenuEntry = new MenuEntry(string.Empty);
            soundMenuEntry = new MenuEntry(string.Empty);

            SetMenuEntryText();

            MenuEntry backMenuEntry = new MenuEntry("Back");

            sceneMenuEntry.Selected += SceneMenuEntrySelected;
            windowMenuEntry.Selected += WindowMenuEntrySelected;
            soundMenuEntry.Selected += SoundMenuEntrySelected;
            backMenuEntry.Selected += OnCancel;

            MenuEntries.Add(sceneMenuEntry);
            MenuEntries.Add(windowMenuEntry);
            MenuEntries.Add(soundMenuEntry);
            MenuEntries.Add(backMenuEntry);

            flagShowScreenShots = true;
        }


        /// <summary>
        /// Fills in the current values on the options screen.
        /// </summary>
        void SetMenuEntryText()
        {
            sceneMenuEntry.Text = "Scene: " + scenes[currentScene];
            windowMenuEntry.Text = "Window: " + windows[currentWindow];
            soundMenuEntry.Text = "Sound: " + sounds[currentSound];
        }


        #endregion

        #region Handle Input


        /// <summary>
        /// Event handler for when the Scene menu entry is selected.
        /// </summary>
        void SceneMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            currentScene = (currentScene + 1) % scenes.Length;

            SetMenuEntryText();
        }


        /// <summary>
        /// Event handler for when the Window menu entry is selected.
        /// </summary>
        void WindowMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            currentWindow = (currentWindow + 1) % windows.Length;

            SetMenuEntryText();
        }


        /// <summary>
        /// Event handler for when the Sound menu entry is selected.
        /// </summary>
        void SoundMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            currentSound = (currentSound + 1) % sounds.Length;

            SetMenuEntryText();
        }


        #endregion
    }
}
