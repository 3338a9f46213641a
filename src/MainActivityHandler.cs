/*
 * Keeps the main screen's player panel in step with Leader.Instance: avatar, name, level and
 * experience, the two currency labels, stamina and a two-digit VIP number. Start calls
 * bindController, which finds the widgets under zhujiemian and wraps them in Party, Power and
 * UINumbers, and then calls setData. Update repeats setData every frame. Because of that, values
 * set through setCoins, setMoney, IncPower or DecPower are shown only until the next frame
 * rewrites them from Leader.Instance.
 */
using UnityEngine;

public class MainActivityHandler : MonoBehaviour {
	public Transform zhujiemian;
	public UILabel uiTips;

	private Party m_party;
	private Power m_power;
	private UINumbers m_vipLevel;
	private UILabel m_coin;
	private UILabel m_money;
	
	class Party{
		public UISprite uiImage;
		public UILabel uiName;
		public UILabel uiLevel;
		public UISlider uiExpBar;
		public UILabel uiExpValue;

		private Transform m_root;

		public Party(UISprite _uiImage, UILabel _uiName, UILabel _uiLevel, UISlider _uiExpBar, UILabel _uiExpValue, Transform _root){
			uiImage = _uiImage;
			uiName = _uiName;
			uiLevel = _uiLevel;
			uiExpBar = _uiExpBar;
			uiExpValue = _uiExpValue;
			m_root = _root;
		}

		/// <summary>
		/// Shows experience both as text and as a slider fraction: 15 of 250 gives "15/250" and
		/// 0.06. The float casts keep the division from truncating, and a zero requirement yields
		/// infinity or NaN.
		/// </summary>
		public void setParty(string _imgName, string _name, int _level, int _curExp, int _nextLevelReqExp){
			uiImage.spriteName = _imgName;
			uiName.text = _name;
			uiLevel.text = _level.ToString ();
			uiExpValue.text = _curExp.ToString () + "/" + _nextLevelReqExp.ToString ();
			float curExp = (float)_curExp;
			float nextLevelReqExp = (float)_nextLevelReqExp;
			uiExpBar.value = curExp / nextLevelReqExp;
		}
	}

	/// <summary>
	/// Tracks stamina and whether it is full; isFull is true whenever the current value is at or
	/// above maxValue.
	/// </summary>
	public class Power{
		public int maxValue;
		public int curValue;
		public UILabel uiTips;
		public bool isFull;
		
		private Transform m_root;
		
		public Power(UILabel _uiTips, Transform _root){
			uiTips = _uiTips;
			m_root = _root;
		}
		
		public void setPower(int _curValue, int _maxValue){
			if(_curValue < _maxValue){
				isFull = false;
			}else{
				isFull = true;
			}
			curValue = _curValue;
			maxValue = _maxValue;
			// NGUI colour markup: the current value is drawn in yellow and [-] ends the colour, so
			// 5 of 10 shows a yellow 5 followed by /10.
			uiTips.text = "[ffff00]" + curValue.ToString() + "[-]/" + maxValue.ToString();
		}
		
		/// <summary>
		/// Adds one point only while below the maximum; at 10/10 nothing changes and the label is
		/// not redrawn.
		/// </summary>
		public void IncPower(){
			if(curValue < maxValue){
				curValue += 1;
				uiTips.text = "[ffff00]" + curValue.ToString() + "[-]/" + maxValue.ToString();
				if(curValue < maxValue){
					isFull = false;
				}else{
					isFull = true;
				}
			}
		}
		
		/// <summary>
		/// Stops at zero and only ever clears isFull, so if the value is still at or above maxValue
		/// after the decrement, the flag keeps its earlier state.
		/// </summary>
		public void DecPower(){
			if (curValue <= 0)
				return;
			curValue -= 1;
			if(curValue < maxValue){
				isFull = false;
			}
			uiTips.text = "[ffff00]" + curValue.ToString() + "[-]/" + maxValue.ToString();
		}
	}

	/// <summary>
	/// bindController must run first, since setData dereferences m_party, m_power and m_vipLevel,
	/// which only bindController creates.
	/// </summary>
	void Start () {
		bindController ();
		setData ();
	}

	void Update () {
		setData ();
	}

	/// <summary>
	/// a always flips and b takes a's former state: an active a leaves b active and a inactive,
	/// while an inactive a leaves b inactive and a active.
	/// </summary>
	public void ToggleA2B(GameObject a, GameObject b){
		b.SetActive (a.activeSelf);
		a.SetActive (!b.activeSelf);
	}

	public void setCoins(int _coin){
		m_coin.text = _coin.ToString ();
	}

	public void setMoney(int _money){
		m_money.text = _money.ToString ();
	}

	public bool isPowerFull(){
		return m_power.isFull;
	}

	public void IncPower(){
		m_power.IncPower ();
	}

	public void DecPower(){
		m_power.DecPower ();
	}

	private void bindController(){
		///组队
		Transform avatarRoot = zhujiemian.Find ("widget_AVATAR");
		Transform coinRoot = zhujiemian.Find ("widget_Coin");
		Transform rmbRoot = zhujiemian.Find ("widget_RMB");
		Transform strengthRoot = zhujiemian.Find ("widget_Strength");
		Transform vipRoot = zhujiemian.Find ("widget_VIP");

		UISprite uiImg = avatarRoot.Find ("skin_avatar").GetComponent<UISprite> ();
		UILabel uiName = avatarRoot.Find ("skin_name/Label_name").GetComponent<UILabel> ();
		UILabel uiLevel = avatarRoot.Find ("skin_lv/Label_lv").GetComponent<UILabel> ();

		// The slider is added at runtime to the experience frame, with the fill sprite as
		// foreground and the frame itself as background.
		UISlider uiBar = avatarRoot.Find ("skin_jingyantiaokuang").gameObject.AddComponent<UISlider>();
		uiBar.foregroundWidget = avatarRoot.Find ("skin_jingyantiaokuang/skin_jingyantianchong").GetComponent<UIWidget>();
		uiBar.backgroundWidget = avatarRoot.Find ("skin_jingyantiaokuang").GetComponent<UIWidget>();
		UILabel uiExp = avatarRoot.Find ("skin_jingyantiaokuang/Label_jingyan").GetComponent<UILabel> ();
		m_party = new Party (uiImg, uiName, uiLevel, uiBar, uiExp, avatarRoot);

		///钱
		m_coin = coinRoot.Find ("Label_youxibi").GetComponent<UILabel> ();
		m_money = rmbRoot.Find ("Label_daibi").GetComponent<UILabel> ();

		///体力
		UILabel uiTipStrength = strengthRoot.Find ("Label_tili").GetComponent<UILabel> ();
		m_power = new Power (uiTipStrength, strengthRoot);

		///VIP
		UISprite[] vip = new UISprite[2];
		// Index 0 is the right-hand digit sprite and index 1 the left-hand one, in the order
		// UINumbers receives them.
		vip[0] = vipRoot.Find ("image_lv_right").GetComponent<UISprite> ();
		vip[1] = vipRoot.Find ("image_lv_left").GetComponent<UISprite> ();
		m_vipLevel = new UINumbers (vip);
	}

	/// <summary>
	/// Every call reads the values anew from Leader.Instance; the VIP display alone gets the fixed
	/// arguments 14 and 9022.
	/// </summary>
	private void setData(){
		//set party
		m_party.setParty (Leader.Instance.Avartor.ToString(), Leader.Instance.PlayerName, Leader.Instance.Level, Leader.Instance.CurExp, Leader.Instance.MaxExp);

		//set Coin
		setCoins (Leader.Instance.Coin);

		//set Money
		setMoney (Leader.Instance.Diamond);

		//set Power
		m_power.setPower (Leader.Instance.PowerValue, Leader.Instance.MaxPower);

		//VIP
		m_vipLevel.setValue (14, 9022);
	}
}
