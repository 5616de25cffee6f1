/*
 * Runs the lose screen. The shop, level-up and pub buttons push frames through FrameDirector. The
 * hero buff options from the stage info fill loseItems, and the tab selection stores the chosen
 * buff id. Play-again either restarts at once with buff -1 or starts a purchase. After a purchase,
 * the restart happens in alvozoUpdate when an ALVOZOUpdate message reports a successful payment. A
 * successful restart pops the lose frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameLoseManager : MonoBehaviour
{
    public GameObject OptionRoot;
    public GameObject ShopButton;
    public GameObject LevelUpButton;
    public GameObject PlayAgainButton;
    public GameObject PubButton;
    public GameObject Tutorial;
    public TabController heroTabController;
    public List<LoseItemManager> loseItems;
    /// <summary>
    /// Buff list from the stage. Tab index aIndex maps to _infos[aIndex].
    /// </summary>
    private DataCentral.HeroBuff[] _infos;
    private int _buffId;
    /// <summary>
    /// Set when this screen starts a purchase, so alvozoUpdate ignores payment successes that this
    /// screen did not start.
    /// </summary>
    private bool isBuying;
    /// <summary>
    /// Static, so the callback is built on first use and then shared by every lose screen.
    /// </summary>
    private static Action<SimpleJson.JsonObject> _onScoreFinished;

    private void ChooseBuff(int aIndex)
    {
        this._buffId = this._infos[aIndex].mBuffId;
    }

    private void GotoLevelUp(GameObject aGameObject)
    {
        FrameDirector.Instance.PushFrame(FrameIndexer.Instance.LevelUpFrame);
    }

    private void GotoPub(GameObject aGameObject)
    {
        FrameDirector.Instance.PushFrame(FrameIndexer.Instance.PubFrame);
    }

    private void GotoShop(GameObject obj)
    {
        FrameDirector.Instance.PushFrame(FrameIndexer.Instance.ShopFrame);
    }

    private void InitOption()
    {
        this._infos = DataCentral.Visitor.StageInfo.HeroBuffs;
        // loseItems must have at least as many entries as HeroBuffs, or indexing it throws.
        for (int i = 0; i < this._infos.Length; i++)
        {
            this.loseItems[i].InitContent(this._infos[i], DataCentral.Visitor.Items.SelectedHeroID);
        }
    }

    /// <summary>
    /// Any reply that contains a failed key counts as failure. The button is re-enabled so the
    /// player can try again. Otherwise the lose frame is popped, which shows the frame below it.
    /// </summary>
    private void NextGame(int nextBuffId)
    {
        DataCentral.Visitor.StageInfo.NextGame(nextBuffId, delegate (SimpleJson.JsonObject a) {
            if (a.ContainsKey("failed"))
            {
                this.PlayAgainButton.GetComponent<BoxCollider>().enabled = true;
                AlertManager.Instance.NeedDiamond();
            }
            else
            {
                FrameDirector.Instance.PopFrame();
            }
        });
    }

    private void PlayFx()
    {
        NGUITools.PlaySound(AudioIndexer.Instance.loseEffect);
    }

    private void setTeachEnable()
    {
        this.ShopButton.GetComponent<BoxCollider>().enabled = false;
        this.PlayAgainButton.GetComponent<BoxCollider>().enabled = false;
        this.PubButton.GetComponent<BoxCollider>().enabled = false;
    }

    private void Start()
    {
        UIEventListener.Get(this.ShopButton).onClick = new UIEventListener.VoidDelegate(this.GotoShop);
        UIEventListener.Get(this.LevelUpButton).onClick = new UIEventListener.VoidDelegate(this.GotoLevelUp);
        UIEventListener.Get(this.PlayAgainButton).onClick = new UIEventListener.VoidDelegate(this.PLayAgain);
        UIEventListener.Get(this.PubButton).onClick = new UIEventListener.VoidDelegate(this.GotoPub);
        this.InitOption();
        this.heroTabController.onTabSlected = new TabController.OnTabSelected(this.ChooseBuff);
        this.heroTabController.CheckTab(this.heroTabController.tabIndex);
        // The tutorial flag is cleared first, so the tutorial never runs twice. If any hero weapon
        // has a level above 1, the method returns before the discount call at the end.
        if (DataCentral.Visitor.Items.TutorialStep == 0)
        {
            DataCentral.Visitor.Items.TutorialStep = 4;
            DataCentral.IWeaponItem[] itemArray = DataCentral.Visitor.Items.HeroWeaponItems(DataCentral.Visitor.PlayerModel.HeroID);
            foreach (DataCentral.IWeaponItem item in itemArray)
            {
                if (item.Level > 1)
                {
                    return;
                }
            }
            // Disables the shop, play-again and pub colliders, so only level-up stays clickable
            // during the tutorial.
            this.setTeachEnable();
            // Grants money equal to the next-level cost of the first weapon, enough to pay for one
            // level-up.
            DataCentral.Visitor.itemManager.GainItemByType(DataCentral.ItemType.Money, itemArray[0].NextLvCost, "Tutorial", null);
            DataCentral.Visitor.Items.TutorialStep = 4;
            GameWinManager.showTutorial(this.Tutorial);
        }
        else
        {
            GameWinManager.IsShowClearingDiscount();
        }
        GameWinManager.showClearingDiscount();
    }

    private void OnDisable()
    {
        Messenger.RemoveListener("ALVOZOUpdate", new Callback(this.alvozoUpdate));
    }

    private void OnEnable()
    {
        // Runs each time the screen is enabled. OnDisable removes the listener, so only an enabled
        // lose screen reacts to payment messages.
        this.PlayFx();
        Messenger.AddListener("ALVOZOUpdate", new Callback(this.alvozoUpdate));
    }

    /// <summary>
    /// Buff -1 retries with no purchase. Buff 4 and every other buff start different paid items,
    /// and the retry continues in alvozoUpdate after the purchase message arrives.
    /// </summary>
    private void PLayAgain(GameObject aGameObject)
    {
        QualityManager.CFDebug("_buffId = " + this._buffId);
        if (this._buffId == -1)
        {
            this.NextGame(this._buffId);
        }
        else if (this._buffId == 4)
        {
            this.isBuying = true;
            PublicStaticManage.payItemId = PayItemID.WineHero;
            PublicStaticManage.ishero = true;
            PublicStaticManage.herobufferid = this._buffId;
            PublicStaticManage.AndroidBuyItem();
            // The collider is re-enabled right away, so the button stays clickable while the
            // purchase is pending.
            this.PlayAgainButton.GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            this.isBuying = true;
            PublicStaticManage.payItemId = PayItemID.AccessoriesHero;
            PublicStaticManage.ishero = true;
            PublicStaticManage.herobufferid = this._buffId;
            PublicStaticManage.AndroidBuyItem();
            this.PlayAgainButton.GetComponent<BoxCollider>().enabled = true;
        }
    }

    private void Update()
    {
    }

    /// <summary>
    /// Acts only when the payment succeeded and this screen set isBuying. Clearing isBuying means
    /// one success restarts only once. The buff id is read from PublicStaticManage.herobufferid,
    /// which PLayAgain stored.
    /// </summary>
    private void alvozoUpdate()
    {
        if (PublicStaticManage.isPaySucceeded)
        {
            QualityManager.CFDebug("alvozo Update!!!" + PublicStaticManage.isPaySucceeded);
            if (this.isBuying)
            {
                this.isBuying = false;
            }
            else
            {
                return;
            }
            DataCentral.IStageVisitor stage = DataCentral.Visitor.StageInfo;
            int num = PublicStaticManage.herobufferid;
            if (_onScoreFinished == null)
            {
                // The callback resets isPaySucceeded and pops the lose frame whatever the reply
                // holds. It does not check for failed, as NextGame does.
                _onScoreFinished = delegate (SimpleJson.JsonObject a) {
                    PublicStaticManage.isPaySucceeded = false;
                    FrameDirector.Instance.PopFrame();
                };
            }
            stage.NextGame(num, _onScoreFinished);
            PublicStaticManage.savePayData();
        }
    }
}
