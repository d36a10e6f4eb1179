// Stand-in for Standard Assets' CombineChildren: combining meshes is the renderer's work, and there is no renderer here.
public class CombineChildren : UnityEngine.MonoBehaviour { }
