/*
 * Serializable pairing of a material with a Vector4, all ones by default.
 */
using UnityEngine;

[System.Serializable]
public class EchoLoginMaterial
{
    public Material material;
    public Vector4 value = Vector4.one;

}
