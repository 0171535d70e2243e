/*
 * The four rooms of the house.
 */
public enum TipSobe
{
    Dnevna,
    Kuhinja,
    Kupatilo,
    Spavaca
}
