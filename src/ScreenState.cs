namespace OceanScenes
{
    /// <summary>
    /// Describes the screen transition state.
    /// </summary>
    enum ScreenState
    {
        TransitionOn,
        Active,
        TransitionOff,
        Hidden,
    }
}
