using UnityEngine;

/// <summary>
/// Holds inspector-assigned page references only and has no behaviour of its own.
/// </summary>
public class Page1Place : MonoBehaviour
{
    
    public int Page;
    public UISprite[] images;
    public UILabel[] uiLabels;

    // Use this for initialization
    void Start ()
    {

    }
 
    // Update is called once per frame
    void Update () {
    }
}
