using UnityEngine;
using SimpleJson;

public class ResumeButtonClick : MonoBehaviour
{
    public GameObject mGameObject;

    void OnClick()
    {
        if (Application.loadedLevelName == "Game" && DataCentral.Visitor.User.Status == DataCentral.GameStatus.Paused) {
            DataCentral.Visitor.User.ResumeGame(delegate(JsonObject jsonResult) {
                if (jsonResult.ContainsKey("failed")) {
                
                    AlertManager.EasyAlert.InitContent(Localization.Instance.Get("lblYes"),((object)jsonResult["failed"]).ToString(),AlertManager.EasyAlert.CancelAlert);
                }
                
            });
        }
    }

}
