// Stand-in for the program's string protector, not the real one. Each DecryptString(N) call hides
// one of the program's own strings, and the owner's rule is that none of them is decoded: this
// stand-in knows none of them and decodes nothing. Every N gives the same blank field, 15 spaces
// and a closing "|": 16 characters, the widest fixed field a caller cuts from it
// (ToCharArray(0, 16)), blank so that padding stays blank, and ending in a bar so that a caller
// that sets it as a file-dialog filter still gets a valid (empty) filter.
namespace Licensing
{
	internal static class ModuleLoader
	{
		internal static string DecryptString(int index)
		{
			return "               |";
		}
	}
}
