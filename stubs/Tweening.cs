// Stand-in for the DOTween library (namespace DG.Tweening): the scripts import it and call nothing;
// C# needs a type in the namespace.
namespace DG.Tweening
{
    internal static class Namespace
    {
    }
}
