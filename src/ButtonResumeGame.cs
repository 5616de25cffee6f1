/*
 * On click, logs the last chosen character, sets the game state to Game, and starts loading the
 * scene named "Loading".
 */
using UnityEngine;

public class ButtonResumeGame : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
       
    }

    void OnClick()
    {
        
        QualityManager.CFDebug(MngrPref.Instance.GetInPref(GamePref.LastChar));
        GotoLevel(GameState.Game);
    }
    //启动战斗场景
    private void GotoLevel(GameState g)
    {
        // The shared state is set before the load begins.
        MngrGameState.Ins.gameState = g;
        Application.LoadLevelAsync("Loading");
    }
}
