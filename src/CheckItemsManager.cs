/*
 * Sets IsDestroy and IsOpenTweener to false, then calls the base InitUI.
 */
using UnityEngine;
using UnityTimer;
using LuaInterface;


    public class CheckItemsManager : BaseUIView
    {
        public override void InitUI(string modelName)
        {
            IsDestroy = false;
            IsOpenTweener = false;
            base.InitUI(modelName);
        }

    }
