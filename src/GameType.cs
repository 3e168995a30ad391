/// <summary>
/// Two game kinds, internal to the assembly and outside the AssemblyCSharp namespace.
/// </summary>
enum GAMETYPE
{
	TeenPatti,
	CutPatti
}
