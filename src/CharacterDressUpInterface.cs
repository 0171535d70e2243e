/*
 * The pet's dress-up screen (not in this project): the scene it was opened from.
 */
public static class CharacterDressUpInterface
{
    public static int dressOtvorenIz;
}
