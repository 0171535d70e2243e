/*
 * The tutorial's tooth-brushing room: whether the bathroom opens after the brushing. The tutorial
 * clears it on start; nothing reads it.
 */
public static class PranjeZubaSobaTut
{
    public static bool PalimKupatiloPoslePranjaZuba;
}
