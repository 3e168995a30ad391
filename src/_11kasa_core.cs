// The project's _11kasa_core.Scripts and _11kasa_core.Scripts.UI namespaces that PotPanel and PopupHandler
// name in their using directives; the table's types they use live in AssemblyCSharp.
namespace _11kasa_core.Scripts.UI
{
}
