/*
 * The living room's decor screen (not in this project): whether the full game was offered from it.
 */
public static class DecorDnevnaSoba
{
    public static bool buyFullGameIzDecorDnevne;
}
