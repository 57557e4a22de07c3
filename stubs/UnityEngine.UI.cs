// Stand-in for UnityEngine.UI: the uGUI Button whose enabled the exit dialog sets.
namespace UnityEngine.UI
{
	public class Button : Behaviour { }
}
