/*
 * The level data of the catch-the-chicken game as its level preview (PreviewDesign) reads it: the
 * MainController's list of levels, each with two colours, the floor groups and their heights,
 * the two chicken types and the background.
 */
using System;
using UnityEngine;

public enum TypeOfBackground
{
    Original,
    Garden,
    Swamp,
    Undredwater,
    Mars,
    Jungle,
    IceAge,
    SpookyCastle,
    EndlessTheme
}

/// <summary>
/// The kinds of chicken a level drops; no kind is named in this project.
/// </summary>
public enum TypeOfChicken
{
}

[Serializable]
public class LevelConfiguration
{
    public Color firstColor;
    public Color secondColor;
    /// <summary>
    /// Sizes of the floor groups from left to right, in cells of the 12-cell floor; the groups
    /// alternate between the two colours.
    /// </summary>
    public int[] levelConfig;
    /// <summary>
    /// The height of each floor group.
    /// </summary>
    public float[] levelConfigYpositions;
    public TypeOfChicken firstChicken;
    public TypeOfChicken secondChicken;
    public TypeOfBackground background;
}

public class MainController : MonoBehaviour
{
    public LevelConfiguration[] levels;
    /// <summary>
    /// While set, PreviewDesign lays out level lvlForPreview (counted from 1) every frame.
    /// </summary>
    public bool enablePreview;
    public int lvlForPreview = 1;
}
