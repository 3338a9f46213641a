/*
 * Turns off IsOpenTweener before the base setup and overrides the update step with an empty body
 * that skips the base one.
 */
using UnityEngine;
using LuaInterface;

    public class LoginManager : BaseUIView
    {
        public override void InitUI(string modelName)
        {
            IsOpenTweener = false;
            base.InitUI(modelName);
        }

        protected override void UpdateExcute()
        {
        }
    }
