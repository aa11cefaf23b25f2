using UnityEngine;
using UnityEngine.UI;

public class LevelFitter : MonoBehaviour
{
    public GridLayoutGroup layoutGroup;
    public RectTransform rectTransform;
    public float width;

    // Start is called before the first frame update
    void Start()
    {
        width = rectTransform.rect.size.x;
        SetLayoutGroupProperties();
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    private void SetLayoutGroupProperties()
    {
        
        // The cells are square, each one eighth of the panel width, so eight levels fit in one
        // row.
        layoutGroup.cellSize = new Vector2(width/8, width/8);
    }
}
