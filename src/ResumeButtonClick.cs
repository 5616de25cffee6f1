/*
 * On click, this asks the stage to resume only when the Game scene is loaded and the stage is
 * paused. A reply containing "failed" is shown in an alert whose single button dismisses it.
 */
using UnityEngine;
using SimpleJson;

public class ResumeButtonClick : MonoBehaviour
{
    public GameObject mGameObject;

    void OnClick()
    {
        if (Application.loadedLevelName == "Game" && DataCentral.Visitor.StageInfo.Status == DataCentral.GameStatus.Paused) {
            DataCentral.Visitor.StageInfo.ResumeGame(delegate(JsonObject jsonResult) {
                if (jsonResult.ContainsKey("failed")) {
                
                    AlertManager.Instance.InitContent(Localization.instance.Get("lblYes"),jsonResult["failed"].ToString(),AlertManager.Instance.CancelAlert);
                }
                
            });
        }
    }

}
