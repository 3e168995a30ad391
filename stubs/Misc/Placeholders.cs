// Stand-ins for the DOTween (DG.Tweening) and store plug-in (Stores, Security) namespaces that files import but use nothing from.
// A namespace reaches another assembly only through a type, hence one empty internal class in each.
namespace DG.Tweening { internal static class Placeholder { } }
namespace Stores { internal static class Placeholder { } }
namespace Security { internal static class Placeholder { } }
