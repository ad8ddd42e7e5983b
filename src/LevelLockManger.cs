/*
 * Shows a panel with the player's stars against the star count needed to unlock a level, and lets
 * the player pay to unlock it. Start loads the current stars and the requirement from PlayerPrefs,
 * then fills the slider, the progress label and the tip. The result of the purchase started by
 * OpenLock comes back through BuyCtrl events, which are subscribed only while the panel is
 * enabled. LockCtrl must be given the locked level object before a successful purchase arrives,
 * since OpenLockSuccess acts on it.
 */
using UnityEngine;
using System.Collections.Generic;
public class LevelLockManger : MonoBehaviour
{
        public static LevelLockManger instance;

        public UISlider uiSlider;
        public UILabel uiLabel;
        public UILabel bottomLabel;

		private int currentLevelStarNum;

        private string success;
        private string failed;
        private string close;

        public GameObject specialLockGameObject;
        public List<SpecialLevelLockCtrl> specialLockList = new List<SpecialLevelLockCtrl>();

        /// <summary>
        /// Overwritten in Start by the stored requirement; the initial 1 applies only before Start
        /// runs.
        /// </summary>
        private int levelLockLimitNum = 1;

        private void Start()
        {
            instance = this;
            success = NorberoEngine.Singleton<WordTool>.Instance.GetWord(2547);
            failed = NorberoEngine.Singleton<WordTool>.Instance.GetWord(2548);
            close = NorberoEngine.Singleton<WordTool>.Instance.GetWord(2546);
            isLockBool = false;
            currentLevelStarNum = PlayerInfo.GetInstence().GetCurStar();
            levelLockLimitNum = PlayerPrefs.GetInt("LevenOpenCondition");
            SpecialGameObject();
            LockLimitNumShow();
            ProgressTextShow();
            BottomTipTextShow();
        }

        private float LevelStarProportion()
        {
            float tmpCurrent = currentLevelStarNum;
            float tmpLimit = levelLockLimitNum;
            // Both values are floats, so this is real division; for example, 4 stars of 10 gives
            // 0.4, and 12 of 10 is clamped below to 1.
            float tmpProportion = tmpCurrent / tmpLimit;
            tmpProportion = tmpProportion <= 0 ? 0 : tmpProportion;
            tmpProportion = tmpProportion >= 1 ? 1:tmpProportion;
            return tmpProportion;
        }

        private void LockLimitNumShow()
        {
            uiSlider.value = LevelStarProportion();
        }
       
        private void ProgressTextShow()
        {
            uiLabel.text = currentLevelStarNum + " / " + levelLockLimitNum;
        }

        private void BottomTipTextShow()
        {
            // Unlike the slider, this is not clamped. For example, a limit of 10 with 4 stars
            // gives 6.
            int tmpNum = levelLockLimitNum - currentLevelStarNum;
            bottomLabel.text = "还需要" + tmpNum + "颗星星才可解锁，每关最多可获得三颗星星呦~";
        }

        public void LevelLockUIDestroy()
        {
            Destroy(this.gameObject);
        }

        private void SpecialGameObject()
        {
            specialLockGameObject = GameHallSceneCtrl.Instance.m_gLevels;
            // Appends to specialLockList without clearing it, so repeated calls would add
            // duplicates; only Start calls this.
            SpecialLevelLockCtrl[] tmpLockCtrl = specialLockGameObject.GetComponentsInChildren<SpecialLevelLockCtrl>();

            for (int i = 0; i < tmpLockCtrl.Length; i++)
            {
                specialLockList.Add(tmpLockCtrl[i]);
            }
        }

        private GameObject levelLock;

        public void LockCtrl(GameObject _level)
        {
            levelLock = _level;
        }

        void OnEnable()
        {
                // OnEnable runs before Start, so BuyCtrl.Instance must already exist when the
                // panel is enabled.
                BuyCtrl.Instance.OnBuySuccess += OpenLockSuccess;
                BuyCtrl.Instance.OnBuyFailed += OpenLockFail;
        }

        void OnDisable()
        {
                BuyCtrl.Instance.OnBuySuccess -= OpenLockSuccess;
                BuyCtrl.Instance.OnBuyFailed -= OpenLockFail;
        }

        public void OpenLock()
        {
            // Buy only starts the purchase; the outcome arrives later through OpenLockSuccess or
            // OpenLockFail.
            if (!BuyCtrl.Instance.Buy(103))//关卡解锁
            {
                return;
            }
        }


        public void OpenLockSuccess(int id, string code)
        {
            isLockBool = false;
            ModelBuyId model = NorberoEngine.Singleton<NorberoEngine.DataManager>.Instance.GetModel<ModelBuyId>((int)Tables.TABLE_BUYID, 103);
            // The events fire for every purchase, so results whose ID or code differ from table
            // row 103 are ignored.
            if (model.ID != id || model.CodeId != code)
                return;            
            // Throws if LockCtrl was never called, because levelLock is still null.
            levelLock.GetComponentInParent<LevelPointController>().LevelLockCtrl();
            levelLock.SetActive(false);
            LevelLockUIDestroy();
            Debug.Log("支付 解锁 成功！ ");
        }

        public void OpenLockFail(int id, string code)
        {
            isLockBool = false;
            ModelBuyId model = NorberoEngine.Singleton<NorberoEngine.DataManager>.Instance.GetModel<ModelBuyId>((int)Tables.TABLE_BUYID, 103);
            // Like OpenLockSuccess, only the result of the unlock purchase (103) closes the panel.
            if (model.ID != id || model.CodeId != code)
                return;
            LevelLockUIDestroy();
            Debug.Log("支付 解锁 失败！ ");
        }

        public bool isLockBool = false;
}
