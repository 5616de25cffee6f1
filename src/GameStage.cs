/*
 * Runs one stage of play. Start subscribes to DataCentral.Visitor events and turns them into scene
 * changes: spawning enemies through Spawner, playing enemy shots, drops and deaths, advancing the
 * round display, and playing win or lose music. Update passes frame time to the stage model, which
 * raises those events. Start and last-round texts are shown from one prefab instance kept in
 * mShowInstance. Showing one pauses the stage and turns off the camera; the matching Destroy
 * method, called by the panel's button or by a 5 second Invoke, turns both back on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DataCentral;

public class GameStage : MonoBehaviour
{
    /// <summary>
    /// Parent transform for every enemy spawned by CreateEnemy and ParaTurnSolider.
    /// </summary>
    public  Transform enemies;
    public  PlayerController m_PlayerController;

    /// <summary>
    /// CreateEnemy indexes this array by the model's enemy ID. ParaTurnSolider always uses element
    /// 0, which must carry a SoldierController.
    /// </summary>
    public GameObject[] m_EnemiesPrefab;
    /// <summary>
    /// GetEmptyPos turns these back on once every landing position has been used.
    /// </summary>
    public Transform[]  m_LadningTransform;

    public  TweenColor mLastRoundColor;
    public  GameObject mWarnningPlane;
    public  HUDAnimation mHUDAni;
    public  static  float DEFALUT_POS = -110.0f;
    public int mBallCount;

    public GameObject mShowPrefab;
    /// <summary>
    /// The text panel currently on screen. It is null when no panel is shown, so if the button and
    /// the Invoke timer both fire, the second Destroy call does nothing.
    /// </summary>
    GameObject mShowInstance;
    public GameObject mShowParent;
    void Awake ()
    {
        // On stages 3 and 6, a share hint is shown as a toast when toasts are enabled.
        if (DataCentral.Visitor.StageInfo.Stage==3 || DataCentral.Visitor.StageInfo.Stage == 6)
        {
            if (QualityManager.isShowToast)
                PublicStaticManage.showToast(Localization.instance.Get("lblGameShareInfo"));
        }

        // In the demo build, stage 11 and beyond quits the game and returns to the Loading scene; a
        // "failed" key in the reply shows its text in an alert instead.
        if (PublicStaticManage.isDemoVersion
         && DataCentral.Visitor.StageInfo.Stage >= 11)
        {
            DataCentral.Visitor.StageInfo.QuitGame ((obj) =>
            {
                if (obj.ContainsKey ("failed"))
                {
                    AlertManager.Instance.InitContent (Localization.instance.Get ("lblYes"), obj ["failed"].ToString (), AlertManager.Instance.CancelAlert);
                }
                else
                {
                    Application.LoadLevelAsync ("Loading");
                }	
            });
            // The toast is shown by calling the Java method showToast on the current Unity Android
            // activity.
            AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
            jo.Call ("showToast", Localization.instance.Get ("lblAndroidDemo"));
        }
        // Ticks the stage model once with zero elapsed time. Start has not yet subscribed to
        // events, so anything raised during this tick is not handled here.
        DataCentral.Visitor.StageInfo.OnUpdate (0);
    }

    /// <summary>
    /// Starts the HUD intro animation. It is used when the stage has no start text, or after the
    /// start text closes.
    /// </summary>
    void CreateInit ()
    {
        StartCoroutine(mHUDAni.PlayHUDAnimation());
    }

    /// <summary>
    /// Called by the GameStart handler after the player's objects are destroyed. It restores the
    /// HUD, rewards, player and ball numbering, then removes every spawned enemy from the previous
    /// game.
    /// </summary>
    void Reset()
    {

        HUDController.Instance.UpdateRound();

        mHUDAni.ResetPos();

        mWarnningPlane.SetActive(false);

        mLastRoundColor.enabled = false;

        mLastRoundColor.gameObject.GetComponent<UILabel>().color = Color.white;

        HUDController.Instance.Reset();

        RewardManager.SharedInstance.Reset();

        m_PlayerController.ResetGeneral();

        mBallCount = 0;

       // The map index is read again because the stage may have changed. ParticleManager uses it
       // to pick the dirt colour.
       GameManager.Instance.mapIndex = DataCentral.LocalData.StageInfos[DataCentral.Visitor.StageInfo.Stage].Scene;

       


        HUDController.Instance.bIsMoving = true;

        Spawner.SpawnerDestroyAll();
    }

    /// <summary>
    /// Does the same first setup as the end of Reset, shows the start text or the HUD animation,
    /// and then registers the event handlers once for this component.
    /// </summary>
    void Start ()
    {

        HUDController.Instance.UpdateRound();

        GameManager.Instance.mapIndex = DataCentral.LocalData.StageInfos[DataCentral.Visitor.StageInfo.Stage].Scene;

        HUDController.Instance.bIsMoving = true;

        // CompareTo(string.Empty) is greater than zero for any non-empty name. For example, "A"
        // gives 1 and "" gives 0.
        if (DataCentral.Visitor.stageData.CurrentStageName.CompareTo(string.Empty)  > 0)
        {
            ShowStartText(DataCentral.Visitor.stageData.CurrentStageName);
        }
        else
        {
            StartCoroutine(mHUDAni.PlayHUDAnimation());
        }

        // Both keys must be present. hostIndex becomes CreateEnemy's i (-1 when there is no host)
        // and enemyindex becomes its model index. The casts expect the values to be boxed ints.
        DataCentral.Visitor.on(DataCentral.VisitEvent.EnemyCreated, (SimpleJson.JsonObject obj) => {
            object enemyIndex=null;
            object hostIndex=null;
            if(obj.TryGetValue("enemyindex",out enemyIndex)&& obj.TryGetValue("hostIndex",out hostIndex))
            {
                CreateEnemy((int)hostIndex,(int)enemyIndex);
            }
            
        });

        // The boolean hit value goes to OnShoot. An index that resolves to no BaseEnemy is
        // ignored.
        DataCentral.Visitor.on(DataCentral.VisitEvent.EnemyFire, (SimpleJson.JsonObject obj) => {

            
            object enemyIndex=null;
            object hit=null;
            if(obj.TryGetValue("enemyindex",out enemyIndex)&& obj.TryGetValue("hit",out hit))
            {
                BaseEnemy baseEnemy=GetBaseEnemyByIndex ((int)enemyIndex);
                if(baseEnemy!=null)
                {
                    baseEnemy.OnShoot((bool)hit);
                }
            }
        });

        // The last round is the one whose number equals MaxRound. The round label's colour tween
        // starts, then the stage description is shown, or the boss warning when there is no
        // description.
        DataCentral.Visitor.on(DataCentral.VisitEvent.NextRound, (SimpleJson.JsonObject obj) => {
            object round=null;
            if(obj.TryGetValue("round",out round))
            {
                HUDController.Instance.UpdateRound();
                if (TutorialManager.GetNeedTurorial())
                    TutorialManager.Instance.OnNextRound();

                int currRound = (int)round;
                if(currRound == DataCentral.Visitor.stageData.EnemyManager.MaxRound)
                {
                    mLastRoundColor.enabled = true;
                    if(DataCentral.Visitor.stageData.CurrentStageDesc.CompareTo(string.Empty) > 0)
                    {
                        ShowLastText(DataCentral.Visitor.stageData.CurrentStageDesc);
                    }
                    else
                    {
                        ShowLastWarnning();
                    }
                }
            }
        });

    

        // Buttons are disabled and HUD movement stops at once; GameLose plays the lose music one
        // second later.
        DataCentral.Visitor.on(DataCentral.VisitEvent.GameOver, (SimpleJson.JsonObject obj) => {
            
            HUDController.Instance.SetBtnEnable(false);

            StartCoroutine(GameLose());
            HUDController.Instance.bIsMoving = false;
          
        });

        // When dropitem and dropqty are both present, the player gains the items and the enemy
        // shows the drop; otherwise EnemyHatchOver runs. The dropshell check is separate and uses
        // the dropshell value as the shell quantity.
        DataCentral.Visitor.on (DataCentral.VisitEvent.EnemyDied, (SimpleJson.JsonObject obj) => {
  
            object enemyIndex=null;

            if(obj.TryGetValue("enemyindex",out enemyIndex))
            {

                object itemType=null;
                object itemQty=null;
                if(obj.TryGetValue("dropitem",out itemType) && obj.TryGetValue("dropqty",out itemQty))
                {
                    
                    ItemType drapItemType=(ItemType)((int)itemType);
                    int drapItemQty=(int)itemQty;
                    Visitor.PlayerModel.GainDropItem(drapItemType,drapItemQty);

                    BaseEnemy baseEnemy=GetBaseEnemyByIndex((int)enemyIndex);
                    baseEnemy.DrapItem(drapItemType,drapItemQty);
                }
                else
                {
                    GetBaseEnemyByIndex((int)enemyIndex).EnemyHatchOver();
                }
                object isdropshell=null;
                if (obj.TryGetValue("dropshell", out isdropshell))
                {
                    GetBaseEnemyByIndex((int)enemyIndex).DrapBuffItem(BuffController.BuffItemShell);
                    Visitor.PlayerModel.GainDropItem(ItemType.Shell,(int)isdropshell);
                }

            }
            
        });
        // The stage's Credit is posted as the score.
        DataCentral.Visitor.on (DataCentral.VisitEvent.GameWin, (SimpleJson.JsonObject obj) => {
            SoundManager.instance.PlayMusic(MusicType.Win);
            HUDController.Instance.UpdateRound();
            Iap.Instance.PostScroe(DataCentral.Visitor.StageInfo.Credit);
        });

        // Clears the player's objects and calls Reset, then shows the start text or starts the HUD
        // animation. Here the name check uses != 0 instead of > 0.
        DataCentral.Visitor.on (DataCentral.VisitEvent.GameStart, (SimpleJson.JsonObject obj) => {
            m_PlayerController.DestroyAll();

            Reset();

            if (DataCentral.Visitor.stageData.CurrentStageName.CompareTo(string.Empty) != 0)
            {
                ShowStartText(DataCentral.Visitor.stageData.CurrentStageName);
            }
            else
            {
                CreateInit();
            }
            
        });

        DataCentral.Visitor.on(DataCentral.VisitEvent.GameStatusChanged, (SimpleJson.JsonObject obj) => {

            object status=null;
            object oldstatus=null;
            if(obj.TryGetValue("status",out status) && obj.TryGetValue("oldstatus",out oldstatus))
            {
                // Only Paused to Running resumes the game; Waiting to Running just re-enables the
                // buttons disabled on game over.
                if((int)oldstatus==(int)DataCentral.GameStatus.Paused && (int)status==(int)DataCentral.GameStatus.Running)
                {
                    //在线
                    GameManager.GameResume();
                }
                else if((int)oldstatus==(int)DataCentral.GameStatus.Waiting && (int)status==(int)DataCentral.GameStatus.Running)
                {
                    
                    HUDController.Instance.SetBtnEnable(true);
                }
            }
            
        });
    }

    /// <summary>
    /// Finds the object tagged Player, calls UnlockMissile(null) on the player model, and runs the
    /// controller's Start again. The warnings are logged only in the editor.
    /// </summary>
    static public void RefrashWeapon()
    {
        GameObject obj=GameObject.FindGameObjectWithTag("Player");
        if (obj != null)
        {
            PlayerController player=obj.GetComponent<PlayerController>();
            if(player!=null)
            {
                Visitor.PlayerModel.UnlockMissile(null);
                player.Start();
            }
            else
            {
                QualityManager.CFDebugWarnning("Can not find PlayerController");
            }
        }
        else 
        {
            QualityManager.CFDebugWarnning("Can not find Player");
        } 
    }
        
    
    void ShowLastWarnning()
    {
        // The warning shows on every fifth stage except stage 0, and on every stage above 50. For
        // example, stage 10 shows it, stage 12 does not, and stage 51 does. WarnningOver hides it
        // after 3 seconds.
        if ((Visitor.StageInfo.Stage % 5 == 0 && Visitor.StageInfo.Stage != 0) || Visitor.StageInfo.Stage > 50)
        {
            mWarnningPlane.SetActive (true);
            Invoke ("WarnningOver", 3.0f);
            SoundManager.instance.PlaySound (SoundType.ShipAppear, 0.8f);
        }
    }

    /// <summary>
    /// The start text closes through its button or after 5 seconds, whichever comes first.
    /// DestroyStartShow then starts the HUD animation.
    /// </summary>
    void ShowStartText(string str)
    {
        ShowText(str, "DestroyStartShow");
        Invoke("DestroyStartShow",5.0f);
    }

    void ShowLastText(string str)
    {
        ShowText(str, "DestroyLastShow");
        Invoke("DestroyLastShow",5.0f);
    }

    /// <summary>
    /// eventName is the method the panel's button sends to this object. The text is cut at the
    /// marker "#1", and the marker's presence turns on the ST_Icons object. For example, "Defend#1"
    /// shows "Defend" with the icons. The stage is paused, the panel is placed under mShowParent at
    /// unit scale and zero local position, and the camera is turned off.
    /// </summary>
    void ShowText(string str,string eventName)
    {
        mShowInstance = Instantiate(mShowPrefab, Vector3.zero, Quaternion.identity) as GameObject;

        int index = str.IndexOf("#1");
        // ST_Icons is looked up by name in the scene each time a panel is shown.
        GameObject icon=GameObject.Find("ST_Icons");
        if(index != -1)
        {
            str = str.Substring(0, index);
            icon.SetActive(true);
        }
        else
        {
            icon.SetActive(false);
        }
        UILabel label = mShowInstance.GetComponentInChildren<UILabel>();
        label.text = str;

        UIButtonMessage eventHandle=mShowInstance.GetComponentInChildren<UIButtonMessage>();
        eventHandle.target=gameObject;
        eventHandle.functionName= eventName;
       
        Visitor.StageInfo.PauseGame(null);
        eventHandle.gameObject.GetComponent<UIButton>().enabled=true;

        mShowInstance.transform.parent = mShowParent.transform;
        mShowInstance.transform.localScale=new Vector3(1,1,1);
        mShowInstance.transform.localPosition=Vector3.zero;
        GameManager.SetCameraEnable(false);
    }

    void DestroyStartShow()
    {
        if(mShowInstance!=null)
        {
            Destroy(mShowInstance);
            mShowInstance=null;
            CreateInit();
            Visitor.StageInfo.ResumeGame(null);
            GameManager.SetCameraEnable(true);
        }
    }

    /// <summary>
    /// After the last-round text closes, the stage resumes and the boss warning may follow, using
    /// the same stage rule.
    /// </summary>
    void DestroyLastShow()
    {
        if(mShowInstance!=null)
        {
            Destroy(mShowInstance);
            mShowInstance=null;
            Visitor.StageInfo.ResumeGame(null);
            GameManager.SetCameraEnable(true);
            ShowLastWarnning();
        }
    }

    void WarnningOver()
    {
        mWarnningPlane.SetActive (false);
    }

    IEnumerator GameLose()
    {
        yield return new WaitForSeconds(1);
        SoundManager.instance.PlayMusic(MusicType.Lose);
    }

    /// <summary>
    /// Looks up the object Spawner registered under this spawn index, which CreateEnemy sets to the
    /// model's enemy.Index, and returns its BaseEnemy child.
    /// </summary>
    public BaseEnemy GetBaseEnemyByIndex(int index)
    {
        GameObject obj = Spawner.GetGameObjectByIndex (index);
        return obj.GetComponentInChildren<BaseEnemy> ();
    }

    void Update()
    {
        // Advances the stage model each frame; this tick is where the subscribed events come from.
        Visitor.StageInfo.OnUpdate(Time.deltaTime);

    }

    /// <summary>
    /// i is the host's spawn index, or -1 for none; index is the model enemy index. The result is
    /// false only when a landing boat is removed; otherwise it is true.
    /// </summary>
    public bool CreateEnemy(int i,int index)
    {
        DataCentral.IEnemyVisitor enemy = DataCentral.Visitor.StageInfo.GetEnemy(index);
        // A landing boat whose host lies more than 18.5 units off centre on x is removed instead
        // of spawned, and false is returned.
        if (enemy.Type == DataCentral.EnemyType.LandingBoat && i != -1)
        {
            GameObject p = Spawner.GetGameObjectByIndex(i);
            if(p == null)
                QualityManager.CFDebugError("parent null");

            Vector3 pos = p.GetComponentInChildren<BaseEnemy>().transform.position;
            // For example, a host at x = -19 has |x| = 19, which is greater than 18.5, so the boat
            // is removed.
            if (Mathf.Abs(pos.x) > 18.5)
            {
                QualityManager.CFDebug("++++++++++++++Remove Enemy"+enemy.Index);
                enemy.Remove (true, null);
                return false;
            }
        }

        GameObject obj = null;
        // The spawn index is the enemy's Index, which GetBaseEnemyByIndex later uses to find this
        // object.
        obj = Spawner.Spawn(m_EnemiesPrefab[enemy.ID], Vector3.zero, Quaternion.identity, enemy.Index);
        if (obj != null)
        {
            BaseEnemy be = obj.GetComponentInChildren<BaseEnemy> ();
            if (be != null) {
                be.BornIndex = i;
                be.BornSpeed = index;
                be.Model = enemy;
                // Each ball gets a running number from mBallCount, which Reset sets back to 0 for
                // the next game.
                if(obj.GetComponentInChildren<BallController>() != null)
                    obj.GetComponentInChildren<BallController> ().order = mBallCount++;
                be.InitWithSpwan ();
            }
            obj.transform.parent = enemies;
        }

        return true;   
          
    }
    /// <summary>
    /// Spawns prefab 0 under the enemy's index, gives its SoldierController the model, calls
    /// CreateSoldierFormPara, and only then moves it to pos.
    /// </summary>
    public void ParaTurnSolider(DataCentral.IEnemyVisitor enemy, Vector3 pos)
    {
        GameObject obj = null;
        obj = Spawner.Spawn(m_EnemiesPrefab[0], Vector3.zero, Quaternion.identity, enemy.Index);
        SoldierController sc = obj.GetComponentInChildren<SoldierController>();
        sc.Model = enemy;
        sc.CreateSoldierFormPara();
        sc.transform.position = pos;
        obj.transform.parent = enemies;
    }
    /// <summary>
    /// Gets the empty position.
    /// </summary>
    /// <returns>The empty position.</returns>
    public Transform GetEmptyPos()
    {
        // GetComponentsInChildren returns the parent itself at slot 0 and only the active
        // children. Picking from slot 1 upward therefore chooses an unused active position, and
        // disabling it marks it as used.
        GameObject parent = GameObject.Find("LandingPos");
        Transform[] pos = parent.GetComponentsInChildren<Transform>();
        if (pos.Length > 1)
        {
            // The integer Random.Range excludes its upper bound. For example, a Length of 4 gives
            // 1, 2 or 3.
            int index = Random.Range(1, pos.Length);
            pos[index].gameObject.SetActive(false);
            return pos[index];
        }
        foreach (var item in m_LadningTransform)
        {
            item.gameObject.SetActive(true);
        }
        return GetPos();
    }

    /// <summary>
    /// Makes the same pick as GetEmptyPos without refilling, and returns null when no position is
    /// active.
    /// </summary>
    Transform GetPos()
    {
        GameObject parent = GameObject.Find("LandingPos");
        Transform[] pos = parent.GetComponentsInChildren<Transform>();
        if (pos.Length > 1)
        {
            int index = Random.Range(1, pos.Length);
            pos[index].gameObject.SetActive(false);
            return pos[index];
        }
        return null;
    }
}
