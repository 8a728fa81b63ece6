/*
 * Asset pairing option arrays with selector indices; Brick reads the selected entries and reports
 * to stage[stageSelect].
 */
using UnityEngine;

[CreateAssetMenu(fileName = "BrickType", menuName = "ScriptableObjects/Brick Types", order = 1)]
public class BrickTypes : ScriptableObject
{ 
    /// <summary>
    /// Empty by default; Brick indexes it with stageSelect, so entries must be assigned.
    /// </summary>
    public Stages[] stage = new Stages[0];

    public Sprite[] sprites = new Sprite[4];
    
    public int spriteSelect = 0;

    public string[] brickType = new string[] { "soft", "medium", "hard", "reinforced" };

    public int typeSelect = 0;

    public int[] toughness = new int[] { 3, 2, 1 };

    public int toughSelect = 0;

    public float[] dropChance = new float[5] { 33.33f, 25f, 17.5f, 12.5f, 3.141f};

    public int dropSelect = 0;

    public int stageSelect = 0;

}
