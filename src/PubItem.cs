/*
 * Shows a girl sprite chosen by the visitor's ID, gray unless selected. Update reapplies the color
 * every frame, so setSelect takes effect on the next frame.
 */
using DataCentral;
using UnityEngine;


public class PubItem : MonoBehaviour
{
    public UISprite mGril1;

    public IGirlVisitor mGirlVisitor;
    private bool isSelect;


    public void InitContent()
    {
        // Needs mGirlVisitor set first; an ID of 3, for example, selects the sprite Girl_3.
        mGril1.spriteName = "Girl_" + mGirlVisitor.ID;
        mGril1.MakePixelPerfect();
        mGril1.color = Color.gray;
    }


    public void UpdateContent()
    {
        mGril1.color = isSelect ? Color.white : Color.gray;
    }

    public void setSelect(bool aisSelect)
    {
        isSelect = aisSelect;
    }

    public int getIndex()
    {
        return mGirlVisitor.ID;
    }

    // Update is called once per frame
    void Update()
    {
        UpdateContent();
    }
}
