/*
 * Shows a floating popup with the change between two combat power values. The first call loads the
 * Container_Gs_Change UI and places it under CPanelManager's MainRoot at the top view depth. It
 * also caches the sign sprites and number roll components, which later calls reuse. A rise shows
 * the plus sprite and rolls the increase on AddFightCom; a fall shows the minus sprite and rolls
 * the size of the drop on ReduceFightCom. The completion callback then hides the popup.
 * GetInstance returns one shared instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class FightChangeAlert
{
    private GameObject FightGameObject = null;
    
    private GameObject Sprite_Minus = null;
    private GameObject Sprite_Plus = null;

    private NumberRollComponent CurFightCom = null;
    private NumberRollComponent AddFightCom = null;
    private NumberRollComponent ReduceFightCom = null;

    private Dictionary<int, int> CurFightNumberRes = null;
    private Dictionary<int, int> AddFightNumberRes = null;
    private Dictionary<int, int> ReduceFightNumberRes = null;

    static FightChangeAlert _Instance = null;

    public FightChangeAlert()
    {
       
    }
    public static FightChangeAlert GetInstance()
    {
        if (_Instance == null)
        {
            _Instance = new FightChangeAlert();
        }
        return _Instance;
    }

    public void PlayFightValue(int PreFightVal, int CurFightVal)
    {
        // Equal values return at once, so no popup is loaded or shown.
        if (PreFightVal == CurFightVal)
            return;

        // Setup runs only while FightGameObject is null, so once. MainRoot must already be set
        // through SetMainRoot by then.
        if (FightGameObject == null)
        {
            InitNumRes();
            FightGameObject = GameTools.LoadUI("Container_Gs_Change", false);
            Sprite_Minus = UIManager.GetInstance().GetChildByName(FightGameObject, "Sprite_Minus", true);
            Sprite_Plus = UIManager.GetInstance().GetChildByName(FightGameObject, "Sprite_Plus", true);
            UIPanel _UIPanel = FightGameObject.GetComponent<UIPanel>();
            _UIPanel.depth = AlertView.TopViewDepth;
            FightGameObject.transform.parent = CPanelManager.Instance.MainRoot.transform;
            FightGameObject.transform.localScale = new Vector3(1, 1, 1);
            FightGameObject.transform.localPosition = new Vector3(-27, 80, 0);
            GameObject _CurFightContainer = UIManager.GetInstance().GetChildByName(FightGameObject, "Container_number", true);
            GameObject _AddFightContainer = UIManager.GetInstance().GetChildByName(FightGameObject, "Container_number_Increase", true);
            GameObject _ReduceFightContainer = UIManager.GetInstance().GetChildByName(FightGameObject, "Container_number_Decline", true);
            CurFightCom = _CurFightContainer.GetComponent<NumberRollComponent>();
            AddFightCom = _AddFightContainer.GetComponent<NumberRollComponent>();
            ReduceFightCom = _ReduceFightContainer.GetComponent<NumberRollComponent>();
        }

        FightGameObject.SetActive(true);

        // Each call builds a fresh callback that hides the popup when the roll finishes.
        UIEventListener.VoidDelegate _CallBack = (GameObject go) =>
            {
                PlayComplete();
            };

        // The sign of the difference picks the branch. Going from 1200 to 1350 rolls 150 upward
        // with the plus sprite. Going from 1350 to 1200 gives -150, and the reduce component rolls
        // 150.
        int _Difference = CurFightVal - PreFightVal;
        if (_Difference > 0)
        {
            Sprite_Minus.SetActive(false);
            Sprite_Plus.SetActive(true);

            ReduceFightCom.gameObject.SetActive(false);
            AddFightCom.gameObject.SetActive(true);

            AddFightCom.PlayRollEffect(_Difference, null, AddFightNumberRes, _CallBack);
        }
        else
        {
            Sprite_Minus.SetActive(true);
            Sprite_Plus.SetActive(false);

            ReduceFightCom.gameObject.SetActive(true);
            AddFightCom.gameObject.SetActive(false);

            ReduceFightCom.PlayRollEffect(-_Difference, null, ReduceFightNumberRes, _CallBack);
        }
    }

    /// <summary>
    /// Fills three tables keyed 0 to 9, each with a run of consecutive ids. The add or reduce table
    /// is passed to PlayRollEffect along with the amount.
    /// </summary>
    private void InitNumRes()
    {
        CurFightNumberRes = new Dictionary<int, int>();
        AddFightNumberRes = new Dictionary<int, int>();
        ReduceFightNumberRes = new Dictionary<int, int>();

        #region 战斗力数值分离图

        CurFightNumberRes[0] = 9570;
        CurFightNumberRes[1] = 9571;
        CurFightNumberRes[2] = 9572;
        CurFightNumberRes[3] = 9573;
        CurFightNumberRes[4] = 9574;
        CurFightNumberRes[5] = 9575;
        CurFightNumberRes[6] = 9576;
        CurFightNumberRes[7] = 9577;
        CurFightNumberRes[8] = 9578;
        CurFightNumberRes[9] = 9579;

        ReduceFightNumberRes[0] = 9834;
        ReduceFightNumberRes[1] = 9835;
        ReduceFightNumberRes[2] = 9836;
        ReduceFightNumberRes[3] = 9837;
        ReduceFightNumberRes[4] = 9838;
        ReduceFightNumberRes[5] = 9839;
        ReduceFightNumberRes[6] = 9840;
        ReduceFightNumberRes[7] = 9841;
        ReduceFightNumberRes[8] = 9842;
        ReduceFightNumberRes[9] = 9843;

        AddFightNumberRes[0] = 9824;
        AddFightNumberRes[1] = 9825;
        AddFightNumberRes[2] = 9826;
        AddFightNumberRes[3] = 9827;
        AddFightNumberRes[4] = 9828;
        AddFightNumberRes[5] = 9829;
        AddFightNumberRes[6] = 9830;
        AddFightNumberRes[7] = 9831;
        AddFightNumberRes[8] = 9832;
        AddFightNumberRes[9] = 9833;

        #endregion 战斗力数值分离图

    }

    /// <summary>
    /// Hides rather than destroys, so the next PlayFightValue reuses the same object.
    /// </summary>
    private void PlayComplete()
    {
        FightGameObject.SetActive(false);
    }
}
