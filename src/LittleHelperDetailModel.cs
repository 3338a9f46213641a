/*
 * A lazily created singleton: GetInstance builds the model on its first call and runs InitData,
 * which has an empty body, then returns that same object on every later call.
 */
using UnityEngine;

    public class LittleHelperDetailModel
    {
        public LittleHelperDetailModel()
        {
        }

        public static LittleHelperDetailModel mInstance = null;
        public static LittleHelperDetailModel GetInstance()
        {
            if (mInstance == null)
            {
                mInstance = new LittleHelperDetailModel();
                mInstance.InitData();
            }
            return mInstance;
        }

        public void InitData()
        {

        }
    }
