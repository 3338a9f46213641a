/*
 * Fills a defeat screen with one skill-upgrade tip and one hero-upgrade tip. show runs init first,
 * which finds the NGUI widgets under zhandou_tiaozhanshibai by fixed child paths and wraps them in
 * a SkillTip and a HeroTip. It then writes fixed sample values through setSkill and setHero at
 * index 0, and only after that activates the root object. setSkill and setHero change nothing
 * until init has filled the two lists.
 */
using UnityEngine;

public class LoserActivityHandler : MonoBehaviour {
	/// <summary>
	/// Root of the defeat panel; it has to be assigned before show, because init looks up every
	/// widget beneath it and show activates it last.
	/// </summary>
	public Transform zhandou_tiaozhanshibai;
	/// <summary>
	/// Filled by init with one entry per call; setSkill and setHero read these entries by index.
	/// </summary>
	private BetterList<SkillTip> mSkillList = new BetterList<SkillTip>();
	private BetterList<HeroTip> mHeroList = new BetterList<HeroTip>();

	/// <summary>
	/// Holds the widgets of one skill tip, so setSkill can write to them without repeating the path
	/// lookups.
	/// </summary>
	class SkillTip{
		public UILabel uiSkillName;
		public UISprite uiImage;
		public UILabel uiSkillLevel;
		public UILabel uiMoney;
		public UILabel uiTips;
		private Transform m_root;

		public SkillTip(UILabel _uiSkillName, UISprite _uiImage, UILabel _uiSkillLevel, UILabel _uiMoney, UILabel _uiTips, Transform _root){
			uiSkillName = _uiSkillName;
			uiImage = _uiImage;
			uiSkillLevel = _uiSkillLevel;
			uiMoney = _uiMoney;
			uiTips = _uiTips;
			m_root = _root;
		}
	}

	class HeroTip{
		public UILabel uiHeroName;
		public UISprite uiImage;
		public UISprite uiAttr;
		public UILabel uiLevel;
		public UISprite[] uiStars;
		public UIScrollBar uiCurExp;
		public UILabel uiTips;
		private Transform m_root;

		public HeroTip(UILabel _uiHeroName, UISprite _uiImage, UISprite _uiAttr, UILabel _uiLevel, UISprite[] _uiStars, UIScrollBar _uiCurExp,
						UILabel _uiTips, Transform _root){
			uiHeroName = _uiHeroName;
			uiImage = _uiImage;
			uiAttr = _uiAttr;
			uiLevel = _uiLevel;
			uiStars = _uiStars;
			uiCurExp = _uiCurExp;
			uiTips = _uiTips;
			m_root = _root;
		}

		/// <summary>
		/// Hides the first 5 - _stars sprites, counting from index 0: with _stars = 2 the loop
		/// disables uiStars[0] to uiStars[2] and leaves two visible. Every other sprite is enabled,
		/// so stars hidden by an earlier call show again; 5 or more stars hides none.
		/// </summary>
		public void setStars(int _stars){
			int star = 5 - _stars;
			for(int i = 0; i < uiStars.Length; ++i){
				uiStars[i].enabled = i >= star;
			}
		}
	}

	/// <summary>
	/// Each call runs init again and appends another pair of tips, but index 0 still refers to the
	/// first pair built.
	/// </summary>
	public void show(){
		init ();
		setSkill (0, "神圣护甲", "1003", 3, 251, "在一定时间内使英雄对一切攻击免疫！");
		setHero (0, "圣骑士", "Emoticon - Skull", 0, 17, 2, 15, 250, "无敌的超级奶爸。。。");
		zhandou_tiaozhanshibai.gameObject.SetActive (true);
	}

	public void setSkill(int _index, string _skillName, string _imgName, int _skillLevel, int _moneyNeeded, string _tips){
		// Before init the list size is 0, so size - 1 is -1 and every index returns here without
		// touching the UI.
		if (_index < 0 || _index > (mSkillList.size - 1))
			return;
		SkillTip tip = mSkillList [_index];
		tip.uiSkillName.text = _skillName;
		tip.uiImage.spriteName = _imgName;
		tip.uiSkillLevel.text = "LV" + _skillLevel.ToString ();
		tip.uiMoney.text = _moneyNeeded.ToString ();
		tip.uiTips.text = _tips;
	}

	public void setHero(int _index, string _heroName, string _imgName, int _attr, int _level
						, int _stars, int _curExp, int _nextLevelReqExp, string tips){
		if (_index < 0 || _index > (mHeroList.size - 1))
			return;
		HeroTip tip = mHeroList [_index];
		tip.uiHeroName.text = _heroName;
		tip.uiImage.spriteName = _imgName;
		// 1 and 2 each pick their own sprite; every other value, including the 0 passed by show,
		// falls through to the third.
		if (_attr == 1)
			tip.uiAttr.spriteName = "1035";
		else if(_attr == 2)
			tip.uiAttr.spriteName = "1036";
		else
			tip.uiAttr.spriteName = "1037";
		tip.uiLevel.text = _level.ToString ();
		tip.setStars (_stars);
		float curExp = (float)_curExp;
		float nextLevelReqExp = (float)_nextLevelReqExp;
		// Fraction of the next level reached: show passes 15 and 250, giving 0.06. The float casts
		// stop integer division from truncating this to 0, and a zero requirement gives infinity
		// or NaN, not an exception.
		tip.uiCurExp.barSize = curExp / nextLevelReqExp;

		tip.uiTips.text = tips;
	}

    /// <summary>
    /// Transform.Find returns null for a missing path, so a renamed node makes the GetComponent
    /// call after it throw.
    /// </summary>
    private void init(){
		Transform panel = zhandou_tiaozhanshibai.Find("Panel_tiaozhanshibai");
		Transform skillTipRoot = panel.Find ("widget_jinengshengji");
		UILabel uiSN = skillTipRoot.Find ("widget_left/label_yingjichangkong").GetComponent<UILabel> ();
		UISprite uiImg = skillTipRoot.Find ("widget_left/image").GetComponent<UISprite> ();
		UILabel uiLevel = skillTipRoot.Find ("widget_left/label_LV1").GetComponent<UILabel> ();
		UILabel uiMoney = skillTipRoot.Find ("widget_left/label_100").GetComponent<UILabel> ();
		UILabel uiTips = skillTipRoot.Find ("widget_right/label_shuoming").GetComponent<UILabel> ();
		mSkillList.Add (new SkillTip (uiSN, uiImg, uiLevel, uiMoney, uiTips, skillTipRoot));

		Transform heroTipRoot = panel.Find ("widget_tishengyingxiongdengji");
		uiSN = heroTipRoot.Find ("widget_left/Label_kapiaming").GetComponent<UILabel> ();
		uiImg = heroTipRoot.Find ("widget_left/widget_Avatar/image_avatar").GetComponent<UISprite> ();
		UISprite uiAt = heroTipRoot.Find ("widget_left/icon_zhiye_jinzhan").GetComponent<UISprite> ();
		uiLevel = heroTipRoot.Find ("widget_left/widget_Avatar/skin_dengjikuang/Label_dengji").GetComponent<UILabel> ();
		UISprite[] stars = new UISprite[5];
		// The star nodes are found by the path prefix plus 0 to 4, so index 0 in setStars is the
		// node whose name ends in 0.
		for(int i = 0; i < 5; ++i){
			stars [i] = heroTipRoot.Find("widget_left/widget_Avatar/image_xingji" + i).GetComponent<UISprite>();
		}
		UIScrollBar curExp = heroTipRoot.Find ("widget_left/skin_jingyancao").GetComponent<UIScrollBar> ();
		UILabel uiExpTips = heroTipRoot.Find ("widget_right/label_shuoming").GetComponent<UILabel> ();
		mHeroList.Add (new HeroTip (uiSN, uiImg, uiAt, uiLevel, stars, curExp, uiExpTips, heroTipRoot));
    }
}
