/// <summary>
/// The graphics options the prefab paths are chosen by, set by OptionManager when the quality
/// options change.
/// </summary>
public static class PrefabPathConverter
{
    public static int OptionH;
    public static int OptionT;
    public static int OptionMeshQuailty;
    public static int OptionShader;
    public static int OptionShaderQuailty;
    public static int OptionLighting;
}
