/*
 * Fills one hero buff option with its tone-coin price, description and hero-specific checkbox
 * sprites. It also keeps the row from sitting below local y = -230.
 */
using UnityEngine;

public class LoseItemManager : MonoBehaviour {

    public GameObject seal;
    public UILabel unsealPrice;
    public UILabel description;
    public UISprite background;
    public UISprite checkmark;
    
    // Use this for initialization
    void Start () {
        seal.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
        // Runs every frame, so any layout that moves this row lower is undone; for example, y =
        // -300 becomes -230 with x and z kept.
        float posY = this.transform.localPosition.y;
        if( posY < -230) {
            float posX = this.transform.localPosition.x;
            float posZ = this.transform.localPosition.z;
            this.transform.localPosition = new Vector3( posX, -230, posZ);
        }
	}
    /// <summary>
    /// init button content
    /// </summary>
    /// <param name="heroBuff"> button content</param>
    /// <param name="heroId"></param>
    public void InitContent( DataCentral.HeroBuff heroBuff, int heroId ){
        //当价格为0时  不显示 解锁所需价格
        if( heroBuff.ToneCoinCost == 0 )
            seal.SetActive( false );
        
        // The price label is filled even when the cost is 0 and the seal is hidden.
        this.unsealPrice.text = heroBuff.ToneCoinCost.ToString();
        this.description.text = heroBuff.m_description;
        this.SetHeroCheckBoxSprite( heroId );
    }
    void SetHeroCheckBoxSprite( int heroId ) {
        // Hero IDs 0, 1 and 2 pick the BtnHero01 to BtnHero03 sprite pairs, with the background
        // using the "_1" variant. Any other ID logs a warning and leaves the sprites unchanged.
        switch( heroId ) {
            case 0: {
                background.spriteName = "BtnHero01_1";
                checkmark.spriteName = "BtnHero01";
                break;
            }
            case 1: {
                background.spriteName = "BtnHero02_1";
                checkmark.spriteName = "BtnHero02";
                break;
            }
            case 2: {
                background.spriteName = "BtnHero03_1";
                checkmark.spriteName = "BtnHero03";
                break;
            }
        default: {
                QualityManager.CFDebugWarnning("LoseItemManager: dont know this Hero ID");
                break;
            }

        }
    }
}
