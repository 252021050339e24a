namespace com.priravo.game.roulette
{
    /// <summary>
    /// This type is separate from com.priravo.top.OnEvent; the two are not interchangeable.
    /// </summary>
    public delegate void OnEvent();
}
