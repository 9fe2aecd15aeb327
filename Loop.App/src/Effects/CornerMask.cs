namespace Loop.App.Effects
{
    /// <summary>
    /// The corners that RoundCornersEffect rounds.
    /// </summary>
    public enum CornerMask
    {
        All,
        Top
    }
}
