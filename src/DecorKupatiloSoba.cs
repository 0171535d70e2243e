/*
 * The bathroom's decor screen (not in this project): the texture tiling of each wall and tile
 * pattern, by the pattern's saved number. src gives no values; the one pattern tiles 4 times.
 */
public static class DecorKupatiloSoba
{
    public static float[] TilingXPlociceZid = { 4f };
    public static float[] TilingYPlociceZid = { 4f };
    public static float[] TilingXZid = { 4f };
    public static float[] TilingYZid = { 4f };
}
