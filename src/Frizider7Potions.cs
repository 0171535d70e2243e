/*
 * The fridge's potion screen (not in this project): whether the coin shop was opened from it.
 */
public static class Frizider7Potions
{
    public static bool shopIzFrizidera;
}
