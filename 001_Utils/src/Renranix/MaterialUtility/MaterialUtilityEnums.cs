namespace Renranix.MaterialUtility
{
    /// <summary>
    /// Unsupported is the catch-all for materials whose shader is none of the listed kinds.
    /// </summary>
    public enum EditMaterialType
    {
        Standard,
        Standard_specular,
        Mobile_diffuse,
        Mobile_bumped_diffuse,
        Mobile_bumped_specular,
        Unsupported,
    }

    /// <summary>
    /// The order follows Unity's Standard shader _Mode float values, so reordering breaks the
    /// stored modes.
    /// </summary>
    public enum BlendMode
    {
        Opaque,
        Cutout,
        Fade,    // Old school alpha-blending mode, fresnel does not affect amount of transparency
        Transparent // Physically plausible transparency mode, implemented as alpha pre-multiply
    }

    /// <summary>
    /// Stored as the float _SmoothnessTextureChannel, so the order matters.
    /// </summary>
    public enum SmoothnessMapChannel
    {
        SpecularMetallicAlpha,
        AlbedoAlpha,
    }

    public enum WorkflowMode
    {
        Specular,
        Metallic,
        Dielectric
    }
}
