/// <summary>
/// Also runs in the editor, so order changes show while editing.
/// </summary>
[ExecuteInEditMode]
public class SortingOrderUpdate : UnityEngine.MonoBehaviour
{
    public float SortingOrder;
    private UnityEngine.Renderer cachedRenderer;
 
    void Start()
    {
        cachedRenderer = gameObject.GetComponent<UnityEngine.Renderer>();
        // Without a Renderer only this component is removed, not the GameObject.
        // Edit mode refuses Destroy, so it takes DestroyImmediate.
        if(!cachedRenderer)
        {
            if (UnityEngine.Application.isPlaying)
                Destroy(this);
            else
                DestroyImmediate(this);
        }
    }
 
    void Update ()
    {
        // The cast drops the fraction toward zero: 2.7 becomes 2, -1.5 becomes -1.
        cachedRenderer.sortingOrder = (int)SortingOrder;
    }
}
