/*
 * Shows a single loading panel made from the "Loading" resource, finding it by its scene name and
 * destroying it through the stored static reference.
 */
using UnityEngine;
public class Loading : MonoBehaviour
{
	public static GameObject panel;
    public static void goster(GameObject anchor = null)
    {
        // Found by name, so repeated calls never stack panels.
        if (GameObject.Find("LoadingPanel") != null)
        {
            return;
        }
        panel = (GameObject)Instantiate(Resources.Load("Loading"));
        panel.name = "LoadingPanel";
		panel.transform.localPosition = new Vector3(0, 0, -100);
        panel.transform.localScale = new Vector3(1, 1, 1);
    }
    public static bool aktifmi()
    {
        return GameObject.Find("LoadingPanel") != null;
    }

    public static void gizle()
    {

		Destroy(panel);
    }
}
