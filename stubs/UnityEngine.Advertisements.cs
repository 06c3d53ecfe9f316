// Stand-in for Unity's ad service, which is not rebuilt here: the scripts only import its namespace,
// and a namespace needs a type to reach another assembly, so it holds one empty internal class.
namespace UnityEngine.Advertisements
{
	static class Advertisement
	{
	}
}
