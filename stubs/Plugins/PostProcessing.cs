// Stand-in for Unity's post-processing package: the namespace alone, which ExampleWheelController names.
// No script uses its types; this empty marker keeps the namespace in the assembly.
namespace UnityEngine.Rendering.PostProcessing
{
    public static class Marker { }
}
