/*
 * Reveals a batch of drawn items one at a time. SetPlayData stores the two Lua tables, sets the
 * index to 0 and enables the component; each Update with IsStartNext set hides the next model,
 * plays a reveal effect on it and clears the flag. The effect callbacks show the model and call
 * OnComplete, which advances the index and, for type 1 items, opens an alert whose close callback
 * sets the flag again. Once the index has passed every item, Update shows Button_Sure, drops the
 * tables and disables itself.
 */
using UnityEngine;
using System;
using LuaInterface;


public class ViewBatchShowItem : MonoBehaviour {


    private LuaTable ItemData;
    private LuaTable ItemRes;
    private int CurShowIndex = -1;
    private bool IsStartNext=false;
    private string GetCardViewName;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Lua tables are 1-based, so CurShowIndex + 1 is the key being shown: with 3 items,
        // indices 0, 1 and 2 read keys 1, 2 and 3.
        if (IsStartNext && ItemData != null && ItemData.Values.Count >= CurShowIndex + 1)
        {

            //当前的模型
            GameObject Target = ItemRes[CurShowIndex + 1] as GameObject;
            Target.transform.localScale = new Vector3(1, 1, 1);
            Target.SetActive(false);

            //播放完回调
            UIEffect.PlayCallBack OnEffectComplete = () =>
            {
                OnComplete(Target);
            };

            // Type 1 items hand OnEffectComplete and OnFrist to PlayUIEffect separately, while
            // other items pass null in place of the first and do both jobs in OnFristAndComplete.
            UIEffect.PlayCallBack OnFrist = () =>
            {
                Target.SetActive(true);
            };

            UIEffect.PlayCallBack OnFristAndComplete = () =>
            {
                Target.SetActive(true);
                OnComplete(Target);
            };


            LuaTable Data =  ItemData[CurShowIndex + 1] as LuaTable;

            int quality = int.Parse(Data["type"].ToString());
            if (quality == 1)
            {
                //播放镜头动画
                EffectManager.GetInstance().PlayUIEffect(Target.transform.parent.gameObject, "3d_choujiangjiesuan_1_lz", 1.0f, false, Target.transform.localPosition.x, Target.transform.localPosition.y, Target.transform.localPosition.z, true, OnEffectComplete, 0.15f, OnFrist);
            }
            else
            {
                EffectManager.GetInstance().PlayUIEffect(Target.transform.parent.gameObject, "3d_choujiangjiesuan_1_lz", 1.0f, false, Target.transform.localPosition.x, Target.transform.localPosition.y, Target.transform.localPosition.z, true, null,0.15f, OnFristAndComplete);
            }

            // Cleared so later frames do not start the same item again; only OnComplete sets it
            // back.
            IsStartNext = false;
        
        }
        // Evaluated every frame; with 3 items, the third OnComplete leaves the index at 3, so 3 <
        // 4 ends the batch.
        if (ItemData != null && ItemData.Values.Count < CurShowIndex + 1)
        {

            //显示确定按钮
            GameObject TipObj = UIManager.GetInstance().GetChildByName(this.gameObject, "Button_Sure");
            if (TipObj != null)
            {
                TipObj.SetActive(true);
            }


            // With the tables gone and the component disabled, nothing runs until SetPlayData is
            // called again.
            ItemData = null;
            ItemRes = null;
            IsStartNext = false;
            this.enabled = false;
        }

	}

    /// <summary>
    /// 设置播放的数据
    /// </summary>
    /// <param name="_ItemRes">播放的模型列表</param>
    /// <param name="_ItemData">播放的数据列表</param>
    public void SetPlayData(LuaTable _ItemData,LuaTable _ItemRes ,string _GetCardViewName)
    {
        ItemRes = _ItemRes;
        ItemData = _ItemData;
        GetCardViewName = _GetCardViewName;

        IsStartNext = true;
        // Each call restarts from the first entry, and enabling the component resumes Update after
        // a finished batch disabled it.
        CurShowIndex = 0;
        Debug.Log("设置播放：" + ItemData.Values.Count);
        this.enabled = true;
    }

    private void OnComplete(GameObject Go)
    {

        // Incremented first, so the index now equals the 1-based key of the item just shown and
        // reads its data directly.
        CurShowIndex++;
        LuaTable CurData = ItemData[CurShowIndex] as LuaTable;


        //弹出TIPS表现
        AlertInfo Info = new AlertInfo();
        Info.Data = CurData;


        int quality = int.Parse(CurData["type"].ToString());
        if (quality == 1)
        {
            // For type 1 items the next reveal waits until the alert closes; before resuming, the
            // callback caches the first child of the alert's Model node.
            AlertView.CloseCallBack CloseCallBack = new AlertView.CloseCallBack((GameObject go) =>
            {

                GameObject GoTarget = UIManager.GetInstance().GetChildByName(go, "Model", true);
                if (GoTarget != null)
                {
                    //缓存模型
                    CacheManager.Instance.SaveCache(CacheType.CACHE_MODEL, GoTarget.transform.GetChild(0).gameObject);
                }


                IsStartNext = true;
            });
            AlertView.GetInstance().Alert(GetCardViewName, Info, "CLOSE_CLICK_BUTTON", null, null, CloseCallBack);
        }
        else
        {
            // Other types resume on the next Update.
            IsStartNext = true;
        }
    }
}
