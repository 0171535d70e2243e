/*
 * Asset type holding a color array, creatable from the Assets create menu.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Kreiraj Holder Za Boje")]
public class HolderZaBoje : ScriptableObject 
{
	public Color[] boje;
}
