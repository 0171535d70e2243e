/*
 * A level-info or level-up item showing an unlocked element: the same component as
 * SetTextAndIconUnlockedMini, under the name the level screens use.
 */
public class ElementsToUnlockInterface : SetTextAndIconUnlockedMini
{
}
