/*
 * The dress-up room (not in this project): whether the full game was offered from it, the
 * unlock levels of its costumes and outfits, and the numbers of the special costumes.
 */
public static class DressUpSoba
{
    public static bool buyFullGameIzDressUp;
    public static int[] OdelaLeveli = new int[16];
    public static int[] OutfitiLeveli = new int[22];
    public static int indeksZaZevsKostim;
    public static int indeksZaKaubojKostim;
    public static int indeksZaMornarKostim;
    public static int indeksZaPiratKostim;
    public static int indeksZaRonilacKostim;
}
