/*
 * Manages the player name shown in a label: it fills the label with a random name from
 * configuration, saves the typed name URL-escaped and submits a first rank, or shows the saved
 * name unescaped. Start sets the shared instance and the HTTP helper that these calls use.
 */
using UnityEngine;
using LitJson;

public class UserManager : MonoBehaviour
{

    public static UserManager instance;

    public UILabel labelName;

    private string userName;
    private string[] userNameArray;

    private string tempContext = string.Empty;

    private char tempChar;
    private ushort tempUshort;

    private int[] tempCountArray;

    private int maxCount = 15;

    private PNHttp pnHttp;

    void Start()
    {
        instance = this;
        tempCountArray = new int[2];
        maxCount = 15;
        pnHttp = PNHttp.initHttp();
    }

    public void initUser(Vector3 tPosition)
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", tPosition, "time", 0.3f, "oncomplete", "tipsMoveFinish_1", "oncompletetarget", gameObject, "easetype", iTween.EaseType.linear));
    }

    public void userConfirmation()
    {
        userName = labelName.text;
        // The name is stored escaped, and userWelcome unescapes it when it reads the name back.
        userName = WWW.EscapeURL(userName);
        DataManager.setUserName(userName);
        UIManager.instance.closeUser();
        DataManager.setInitUser(true);
        pnHttp.sumbmitRank(0, "无");
        UIManager.instance.openUser();
    }

    public void userWelcome()
    {
        userName = DataManager.getUserName();
        userName = WWW.UnEscapeURL(userName);
        labelName.text = userName;
        labelName.MarkAsChanged();
    }

    public void rollUserName()
    {
        // The name list is loaded from ConfigManager only on the first roll.
        if (userNameArray == null)
        {
            userNameArray = ConfigManager.getUserNameArray();
        }
        // Random.Range with int bounds leaves out the maximum, so any index from 0 to Length-1 can
        // be picked.
        labelName.text = userNameArray[Random.Range(0, userNameArray.Length)];
        labelName.MarkAsChanged();
    }

}
