/*
 * The photo-with-camera screen (not in this project): true while one of its buttons is pressed,
 * so that touch does not move the pet. Nothing sets it.
 */
public static class SlikanjeSaKameru
{
    public static bool klinkuoNaDugme;
}
