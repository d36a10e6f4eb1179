// Stand-in for NGUI's widgets, outside code that no registry serves: UILabel's text, and UICheckbox,
// whose new state is sent as its functionName to its eventReceiver, as NGUI's checkbox does.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UICheckbox : MonoBehaviour
{
	public GameObject eventReceiver;
	public string functionName;
	bool secili = true;

	public bool isChecked
	{
		get { return secili; }
		set
		{
			secili = value;
			if(eventReceiver != null)
				eventReceiver.SendMessage(functionName, value);
		}
	}
}
