/*
 * How the music room is played: repeating what the game played first.
 */
public enum TipSviranja
{
    StaDaSeSvira
}
