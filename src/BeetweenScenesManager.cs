/*
 * Hands a scene over to the between-scenes loader: the scene set here is the one MedjuScenaLoader
 * (scene 1) loads once a loader has been switched on.
 */
public static class BeetweenScenesManager
{
    public static int sceneToLoad
    {
        get { return MedjuScenaLoader.sceneForLoadMedjuscena; }
        set { MedjuScenaLoader.sceneForLoadMedjuscena = value; }
    }

    /// <summary>
    /// Set when a level-up grew the pet; nothing reads it.
    /// </summary>
    public static bool povecaoJeModel;
}
