// Stand-in for the DOTween (DG.Tweening) namespace that files import but use nothing from.
// A namespace reaches another assembly only through a type, hence one empty internal class in it.
namespace DG.Tweening { internal static class Placeholder { } }
