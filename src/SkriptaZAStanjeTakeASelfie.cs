/*
 * The selfie animation state: true while it plays. Nothing sets it.
 */
public static class SkriptaZAStanjeTakeASelfie
{
    public static bool aktivnaAnimSelfie;
}
