// Stand-in for TextMeshPro (TMPro), outside code that no registry serves: the text that the game sets.
namespace TMPro
{
	public class TextMeshPro : UnityEngine.MonoBehaviour
	{
		public string text;
	}
}
