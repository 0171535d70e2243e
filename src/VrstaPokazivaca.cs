/*
 * What a tutorial hand hint shows: a click (the default), a swipe up, or one of the nail salon's
 * moves.
 */
public enum VrstaPokazivaca
{
    Klik,
    SvajpNaGore,
    ManikirPolish,
    ManikirStickerDrag,
    ManikirRingDrag
}
