// Stand-in for Control Freak 2 input, which no registry serves: a key is up in the frame in which
// the start released it.
namespace ControlFreak2
{
	public static class CF2Input
	{
		public static UnityEngine.KeyCode? released;
		public static bool GetKeyUp(UnityEngine.KeyCode key) => released == key;
	}
}
