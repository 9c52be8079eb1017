/*
 * Serializable achievement record with an icon loaded from Resources.
 */
using UnityEngine;


[System.Serializable]
public class Achievement 
{
    public int Index { get; set; }
    public string Name { get; set; }
    public string Text { get; set; }
    public int Progress { get; set; }
    public int MaxProgress { get; set; }
    public bool IsCompleted { get; set; }

    public Texture GetTexture()
    {
        // Index 0 loads "Achievements/ach_1"; a result that is not a Texture becomes null.
        return Resources.Load("Achievements/ach_" + (Index + 1)) as Texture;
    }
}
