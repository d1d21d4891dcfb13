/*
 * Serializable pairing of a material with a color, white by default.
 */
using UnityEngine;

[System.Serializable]
public class DefaultMaterial
{
    public Material material;
    public Color value = Color.white;
}
