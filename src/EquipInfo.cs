/*
 * Models one owned piece of equipment: its config id, level, star and wash counts, the hero it is
 * equipped on, and the attribute tables built from the equipment and suit config. Level, star and
 * wash count each keep a plain field and a DES3-encoded string copy that the setter refreshes, and
 * the Real* getters read back the decoded copy. initData looks up SuitId, parses the config
 * attribute string into EquipAttributeData through getAttribute, loads the suit item ids and
 * refreshes the owning hero card. It must run before the growth and score methods read
 * EquipAttributeData. The growth formulas scale those base values by level and wash count,
 * getAllMindValue folds them into one weighted score, and SettingheroTpId moves the item between
 * hero cards.
 */
using System.Collections.Generic;
using System;

public class EquipInfo
{
		public EquipInfo ()
		{
				
		}
		
		/// <summary>
		/// Key passed to every Des3EncodeCBC and Des3DecodeCBC call in this class, so an encoded
		/// copy can only be read back with this same key.
		/// </summary>
		private const string StateKey = "YOUR_DES3_KEY_HERE";
		
		public long EquipId;
		public int BaseId;
		public int Icon;
		public int Level;
		private int _EquipStarLv;
		public string PropertyCmdList;
		private int _EquipLv;
		private int _EquipWashCount;
		public int SuitId;
		public long heroTpId;
		/// <summary>
		/// Base attribute values parsed from config by getAttribute, before any level or wash
		/// scaling; DictionaryKey lists the same keys in the order they were parsed.
		/// </summary>
		public Dictionary<UnitPropType,float> EquipAttributeData;
		public List<UnitPropType> DictionaryKey;
		public Dictionary<UnitPropType,float> EquipAttributeUpgradeData;
		public List<int> EquipSuitItem;
		public Dictionary<UnitPropType,float> Suit2AttributeData;
		public List<UnitPropType> Suit2DictionaryKey;	
		public Dictionary<UnitPropType,float> Suit4AttributeData;
		public List<UnitPropType> Suit4DictionaryKey;
		public Dictionary<UnitPropType,float> Suit6AttributeData;
		public List<UnitPropType> Suit6DictionaryKey;
		/// <summary>
		/// Shared by all instances and filled lazily by GetEquipPropertyDic; read it through that
		/// method, since the field stays null until the first call.
		/// </summary>
		public static Dictionary<string ,UnitPropType> EquipPropertyDic;
		private string EncodedEquipStarLv = string.Empty;
					
		public int EquipStarLv
		{
			get {return _EquipStarLv;}
			set {
				_EquipStarLv = value;
				// The setter is the only writer of the encoded copy, so the two values stay in
				// step only when code assigns through the property and not through _EquipStarLv.
				EncodedEquipStarLv = GameTools.Des3EncodeCBC(_EquipStarLv.ToString(),StateKey);
			}
		}
		/// <summary>
		/// Until the setter has run once the encoded copy is still empty, so this falls back to the
		/// plain field, which is 0 on a new instance.
		/// </summary>
		public int RealEquipStarLv
		{
			get {
				
				if (EncodedEquipStarLv != string.Empty)
				return int.Parse(GameTools.Des3DecodeCBC(EncodedEquipStarLv,StateKey));
				else
				return _EquipStarLv;
				
			}
		}
		
		private string EncodedEquipLv = string.Empty;
		public int EquipLv
		{
			get {return _EquipLv;}
			set {
				_EquipLv = value;
				EncodedEquipLv = GameTools.Des3EncodeCBC(_EquipLv.ToString(),StateKey);
			}
		}
		public int RealEquipLv
		{
			get {
				if (EncodedEquipLv != string.Empty)
					return int.Parse(GameTools.Des3DecodeCBC(EncodedEquipLv,StateKey));
				else
					return _EquipLv;
			}
		}
		
		private string EncodedEquipWashCount = string.Empty;
		public int EquipWashCount
		{
			get {return _EquipWashCount;}
			set {
				_EquipWashCount = value;
				EncodedEquipWashCount = GameTools.Des3EncodeCBC(_EquipWashCount.ToString(),StateKey);
			}
		}
		public int RealEquipWashCount
		{
			get {
				
				if (EncodedEquipWashCount != string.Empty)
					return int.Parse(GameTools.Des3DecodeCBC(EncodedEquipWashCount,StateKey));
				else
					return _EquipWashCount;
				
			}
		}

		/// <summary>
		/// Copies the levels through their Real getters into the clone's setters, so the clone gets
		/// its own freshly encoded copies.
		/// </summary>
		public EquipInfo Clone ()
		{
				EquipInfo clone = new EquipInfo ();
				clone.BaseId = this.BaseId;
				clone.EquipId = this.EquipId;
				clone.Icon = this.Icon;
				clone.Level = this.Level;
				clone.EquipStarLv = this.RealEquipStarLv;
				clone.EquipLv = this.RealEquipLv;
				clone.EquipWashCount = this.RealEquipWashCount;
				// The list reference is copied, so the clone and the original share one suit item
				// list, and the clone's getSuitItem returns it unchanged because it is not null.
				clone.EquipSuitItem = this.EquipSuitItem;
				clone.PropertyCmdList = this.PropertyCmdList;
				// Marking the clone as unequipped makes its initData skip the hero-card refresh,
				// so cloning never recalculates a card's stats.
				clone.heroTpId = -1;
				clone.initData ();
				return clone;
		}

		public void ResetData ()
		{
				// Assigns through the setters so the encoded copies reset as well, then rebuilds
				// the attribute tables from config.
				this.EquipLv = 1;
				this.EquipWashCount = 0;
				this.initData();
		}

		/// <summary>
		/// Requires BaseId to be set and present in GameData.Instance.EquipDictionary, because the
		/// cast and lookup below use it directly.
		/// </summary>
		public void initData ()
		{
				//读取属性表获取装备属性
				SuitId = (((EquipInfoItem)GameData.Instance.EquipDictionary [BaseId]).SuitId);
				getAttribute ();
				getSuitItem();
				// A value of -1 means not equipped. The card is refreshed only if it still lists
				// this EquipId, so stale hero ids are ignored.
				if (heroTpId > -1) {
						RoleCardInfo card = Leader.Instance.GetCardFromOwnListById (heroTpId.ToString ());
						if (card != null && card.CheckEquipByEquipId (EquipId.ToString ())) {
								card.RefreshPropertyValue ();
						}
				}
		}

		public string getEquipIdToString ()
		{
				return this.EquipId.ToString ();
		}

		public string GetHeroTpIdToString ()
		{
				return heroTpId.ToString ();
		}
		
		public EquipInfoItem GetEquipConfig ()
		{
				return (BagData.Instance.GetItemInfo (BaseId) as EquipInfoItem);
		}

		/// <summary>
		/// Takes the item off its current hero, puts it on the hero with the new id, and returns
		/// this so calls can be chained. An id of -1 only removes it. The old-card check uses &gt;
		/// 0 while initData uses &gt; -1, so a stored id of 0 is refreshed but never removed here.
		/// </summary>
		public EquipInfo SettingheroTpId (long id)
		{
				if (heroTpId > 0) {
						RoleCardInfo oldCard = Leader.Instance.GetCardFromOwnListById (heroTpId.ToString ());
						oldCard.RemoveEquip(this,true);					
				}
			
				if (id !=-1) {
						RoleCardInfo card = Leader.Instance.GetCardFromOwnListById (id.ToString ());
						card.AddEquip(this,true);
				}			
			
				// Assigned after RemoveEquip and AddEquip, so during those calls heroTpId still
				// holds the previous hero's id.
				heroTpId = id;  
            
        return this;
				
		}

		
		/// <summary>
		/// Maps the property names used in the config attribute strings to stat types. Several
		/// names share one type (res and resper both map to TENACITY), so two such entries in one
		/// attribute string would collide on Dictionary.Add in getAttribute.
		/// </summary>
		public static Dictionary<string ,UnitPropType> GetEquipPropertyDic(){
				if (EquipPropertyDic == null) {
						EquipPropertyDic = new Dictionary<string, UnitPropType> ();
						EquipPropertyDic ["hpadd"] = UnitPropType.HP_MAX;
						EquipPropertyDic ["attack"] = UnitPropType.ATK_PHY;
						EquipPropertyDic ["EffskillHurtedReduceper"] = UnitPropType.SKILL_HURTED_PERCENT;
						EquipPropertyDic ["EffskillReduceval"] = UnitPropType.SKILL_HURTED_ATTACH_VALUE;
						EquipPropertyDic ["Effcureffval"] = UnitPropType.CURED_ATTACH_VALUE;
						EquipPropertyDic ["Effcureffper"] = UnitPropType.CURED_ATTACH_PERCENT;
						EquipPropertyDic ["EffskillAddval"] = UnitPropType.SKILL_HURT_ATTACH_VALUE;
						EquipPropertyDic ["EffskillAddper"] = UnitPropType.SKILL_HURT_PERCENT;
						EquipPropertyDic ["blockper"] = UnitPropType.BLOCK_RATE;
						EquipPropertyDic ["block"] = UnitPropType.BLOCK_MAX_DAMAGE;
						EquipPropertyDic ["critrateper"] = UnitPropType.CRI_RATE_PHY;
						EquipPropertyDic ["res"] = UnitPropType.TENACITY;
						EquipPropertyDic ["resper"] = UnitPropType.TENACITY;
						EquipPropertyDic ["haste"] = UnitPropType.ATK_INTERVAL;
						EquipPropertyDic ["movespeed"] = UnitPropType.MOV_SPEED;
						EquipPropertyDic ["EffdamReduceval"] = UnitPropType.RESTRAIN_CAREER_HURT_DECREASE;
						EquipPropertyDic ["EffdamReduceper"] = UnitPropType.RESTRAIN_CAREER_HURT_DECREASE;
						EquipPropertyDic ["EffdamAddval"] = UnitPropType.RESTRAIN_EXTRA_HURT;
						EquipPropertyDic ["EffdamAddper"] = UnitPropType.RESTRAIN_EXTRA_HURT_PERCENT;
				}
				return EquipPropertyDic;
		}

		public string getStringEquipId ()
		{
				return this.EquipId.ToString ();
		}
		
		/// <summary>
		/// Rebuilds EquipAttributeData and DictionaryKey from the config Attribute string. Entries
		/// are separated by ';' and fields by ','. The first field is the property name, followed
		/// by either value or career,value. It reuses the existing collections, so references held
		/// by callers see the new contents.
		/// </summary>
		public List<UnitPropType> getAttribute ()
		{
				
				if (EquipAttributeData == null) {
						EquipAttributeData = new Dictionary<UnitPropType, float> ();
				} else {
						EquipAttributeData.Clear ();
				}
				
				if (DictionaryKey == null) {
						DictionaryKey = new List<UnitPropType> ();
				} else {
						DictionaryKey.Clear ();
				}

				LuaDictionary equipDictionary = new LuaDictionary ();
				equipDictionary = GameData.Instance.EquipDictionary;
				string strattribute = ((EquipInfoItem)(equipDictionary [BaseId])).Attribute;
				string[] strAttributees = strattribute.Split (new char[]{';'});
								

				
				Dictionary<string,UnitPropType> propDic = EquipInfo.GetEquipPropertyDic ();
				
				foreach (string strProperty in strAttributees) {
						string[] itemPropertyes = strProperty.Split (new char[]{','});
						bool isFloat = false;
						string property = itemPropertyes [0];
						// Any name containing "per" anywhere is a percentage, and its raw value is
						// divided by 100.
						if (property.IndexOf ("per") > -1) {
								isFloat = true;
						}
						float propertyValue;
			
						int effIndex =  property.IndexOf("Eff");
						UnitPropType propType;
						// Names containing "Eff" are looked up whole. For example
						// "EffdamAddper,2,15" gives RESTRAIN_EXTRA_HURT_PERCENT, which has a
						// career field; career 2 with a percentage turns it into
						// CARRER_ASSASSIN_HURT_ATTACH_PER with value 15/100 = 0.15.
						if(effIndex > -1){
								propType = propDic[property];
								if(propType == UnitPropType.RESTRAIN_CAREER_HURT_DECREASE_VALUE
									|| propType == UnitPropType.RESTRAIN_CAREER_HURT_DECREASE
									|| propType ==UnitPropType.RESTRAIN_EXTRA_HURT
								    || propType ==UnitPropType.RESTRAIN_EXTRA_HURT_PERCENT
								){
										// A career other than 1, 2 or 3 leaves propType as the
										// generic restrain type, and the value is still read from
										// the third field.
										int career =int.Parse(itemPropertyes[1]);
										if(propType == UnitPropType.RESTRAIN_CAREER_HURT_DECREASE_VALUE
											|| propType == UnitPropType.RESTRAIN_CAREER_HURT_DECREASE){
												if(isFloat){
														if(career == 1)											
																propType = UnitPropType.CAREER_FIGHTER_HURTED_DECREASE_PER;
														else if(career == 2)											
																propType = UnitPropType.CARRER_ASSASSIN_HURTED_DECREASE_PER;
														else if(career == 3)											
																propType = UnitPropType.CARRER_SUPPORTER_HURTED_DECREASE_PER;
												}else{
														if(career == 1)											
																propType = UnitPropType.CAREER_FIGHTER_HURTED_DECREASE;
														else if(career == 2)											
																propType = UnitPropType.CARRER_ASSASSIN_HURTED_DECREASE;
														else if(career == 3)											
																propType = UnitPropType.CARRER_SUPPORTER_HURTED_DECREASE;
												}
										}else if(propType == UnitPropType.RESTRAIN_EXTRA_HURT || propType ==UnitPropType.RESTRAIN_EXTRA_HURT_PERCENT){
												if(isFloat){
														if(career == 1)											
																propType = UnitPropType.CAREER_FIGHTER_HURT_ATTACH_PER;
														else if(career == 2)											
																propType = UnitPropType.CARRER_ASSASSIN_HURT_ATTACH_PER;
														else if(career == 3)											
																propType = UnitPropType.CARRER_SUPPORTER_HURT_ATTACH_PER;
												}else{
														if(career == 1)											
																propType = UnitPropType.CAREER_FIGHTER_HURT_ATTACH;
														else if(career == 2)											
																propType = UnitPropType.CARRER_ASSASSIN_HURT_ATTACH;
														else if(career == 3)											
																propType = UnitPropType.CARRER_SUPPORTER_HURT_ATTACH;
												}
										}
										
										
										if (isFloat) {
												propertyValue = float.Parse (itemPropertyes [2]) / 100;												
										} else {
												propertyValue = float.Parse (itemPropertyes [2]);
										}
										
										
								}else{
										if (isFloat) {
												propertyValue = float.Parse (itemPropertyes [1]) / 100;												
										} else {
												propertyValue = float.Parse (itemPropertyes [1]);												
										}
								}
								
								DictionaryKey.Add (propType);
								// Rounded to 3 decimals, then passed through ToString and
								// float.Parse to store the rounded float. Adding a type that is
								// already present throws.
								EquipAttributeData.Add (propType, float.Parse(Math.Round (propertyValue, 3).ToString()));
						}else{

								// Other names end in a three-letter suffix that is cut off before
								// the lookup, so a name shorter than 3 characters makes Substring
								// throw. For example "attackval,120" looks up "attack" as ATK_PHY
								// and stores 120.
								int strStart =  property.Length;
								string strEnd = property.Substring(strStart - 3,3);
								string propertyName = property.Substring(0,strStart - 3);
								propType = propDic[propertyName];
				
				
				
								// A "per" suffix divides by 100 with no rounding. Otherwise
								// MOV_SPEED divides by 100 and CRI_RATE_PHY by 10000, so a raw 500
								// becomes 0.05, which getAllMindValue multiplies back to 500.
								if(strEnd == "per"){
										DictionaryKey.Add (propType);
										EquipAttributeData.Add (propType,float.Parse(itemPropertyes [1]) / 100);
								}else{
										if (propType == UnitPropType.MOV_SPEED) {
												propertyValue = float.Parse(itemPropertyes [1]) / 100;									
										} else if (propType == UnitPropType.CRI_RATE_PHY) {
												propertyValue = float.Parse(itemPropertyes [1]) / 10000;
										} else if (isFloat) {
												propertyValue = float.Parse (itemPropertyes [1]) / 100;									
										} else {
												propertyValue = float.Parse (itemPropertyes [1]);
										}
										DictionaryKey.Add (propType);
										EquipAttributeData.Add (propType, float.Parse(Math.Round(propertyValue,5).ToString()));
								}
						}
				}
				return DictionaryKey;
		}

		//获取属性2／4／6
		public List<UnitPropType> getSuit2Attribute (	int suitId)
		{
				
				LuaDictionary suit2Dictionary = new LuaDictionary ();
				
				suit2Dictionary = GameData.Instance.EquimentDataDictionary;		
				
				// Built only once, on the first call with a nonzero suitId. Later calls return the
				// cached key list even for another suitId. If it was never built, the key list may
				// still be null.
				if (suitId != 0 && Suit2AttributeData == null) {
								
						Suit2AttributeData = new Dictionary<UnitPropType, float> ();
						
						if (Suit2DictionaryKey == null) {
								Suit2DictionaryKey = new List<UnitPropType> ();
						} else {
								Suit2DictionaryKey.Clear ();
						}
						int attributeTwoCMD = ((EquipmentData)(suit2Dictionary [suitId])).attributeTwoCMD;
					
						List<BaseCommand> suit2CommandList = CommandLibrary.GetIntance ().GetCommand (attributeTwoCMD);
						foreach (BaseCommand command in suit2CommandList) {
							
								// Only commands with ExcuteTime 1 count, and each stores
								// Parameter1 + Parameter2. Two such commands with the same
								// CalPropType would make Add throw.
								if (command.OPerationData.ExcuteTime == 1) {
									
									    Suit2DictionaryKey.Add (command.CalPropType);
									    Suit2AttributeData.Add (command.CalPropType, (command.OPerationData.Parameter1 + command.OPerationData.Parameter2));
								}
						}
				}	
				return Suit2DictionaryKey;
		}

		
		public List<UnitPropType> getSuit4Attribute (	int suitId)
		{
				LuaDictionary suit4Dictionary = new LuaDictionary ();
				
				suit4Dictionary = GameData.Instance.EquimentDataDictionary;
				
				// Same caching as the two-piece version, but it reads attributeFourCMD.
				if (suitId != 0 && Suit4AttributeData == null) {
								
						Suit4AttributeData = new Dictionary<UnitPropType, float> ();
						
						if (Suit4DictionaryKey == null) {
								Suit4DictionaryKey = new List<UnitPropType> ();
						} else {
								Suit4DictionaryKey.Clear ();
						}

						int attributeFourCMD = ((EquipmentData)(suit4Dictionary [suitId])).attributeFourCMD;
						
						List<BaseCommand> suit4CommandList = CommandLibrary.GetIntance ().GetCommand (attributeFourCMD);
						foreach (BaseCommand command in suit4CommandList) {
								if (command.OPerationData.ExcuteTime == 1) {
									Suit4DictionaryKey.Add (command.CalPropType);
									Suit4AttributeData.Add (command.CalPropType, (command.OPerationData.Parameter1 + command.OPerationData.Parameter2));
								}								
						}
				}
				return Suit4DictionaryKey;
		}

		public List<UnitPropType> getSuit6Attribute (int suitId)
		{
				LuaDictionary suit6Dictionary = new LuaDictionary ();
				
				suit6Dictionary = GameData.Instance.EquimentDataDictionary;
				
				// Same caching as the two-piece version, but it reads attributeSixCMD.
				if (suitId != 0 && Suit6AttributeData == null) {
								
						Suit6AttributeData = new Dictionary<UnitPropType, float> ();
						
						if (Suit6DictionaryKey == null) {
								Suit6DictionaryKey = new List<UnitPropType> ();
						} else {
								Suit6DictionaryKey.Clear ();
						}
						
						int attributeSixCMD = ((EquipmentData)(suit6Dictionary [suitId])).attributeSixCMD;
						
						List<BaseCommand> suit6CommandList = CommandLibrary.GetIntance ().GetCommand (attributeSixCMD);
						foreach (BaseCommand command in suit6CommandList) {

								if (command.OPerationData.ExcuteTime == 1) {
									Suit6DictionaryKey.Add (command.CalPropType);
									Suit6AttributeData.Add (command.CalPropType, (command.OPerationData.Parameter1 + command.OPerationData.Parameter2));
								}
								
						}
				}
				return Suit6DictionaryKey;
		}
		
		//装备强化洗练 计算公式

		public int getUpgradeMoney ()
		{
				// The cost grows geometrically with level: at EquipLv 1 it is MONEY_BASE, and each
				// further level multiplies it by MONEY_POWER. Convert.ToInt32 rounds the double to
				// the nearest integer.
				return Convert.ToInt32 (EquipGrowData.MONEY_BASE * Math.Pow (EquipGrowData.MONEY_POWER, (EquipLv - 1)));
		}

		public int getEquipStar ()
		{
				LuaDictionary equipDictionary = new LuaDictionary ();
				equipDictionary = GameData.Instance.EquipDictionary;
				return ((EquipInfoItem)(equipDictionary [BaseId])).StarLevel;
		}
		
		public int getWashMoney ()
		{
				int star = getEquipStar ();			
				// The cost is WASH_BASE_MONEY × WASH_MONEY_BASE_POWER^(config star −
				// WASH_MONEY_MINUSE) × WASH_MONEY_COEFFICIENT^EquipWashCount, so each wash
				// multiplies the next cost by the coefficient.
				return Convert.ToInt32 (EquipGrowData.WASH_BASE_MONEY * Math.Pow (Convert.ToDouble (EquipGrowData.WASH_MONEY_BASE_POWER), (star - EquipGrowData.WASH_MONEY_MINUSE)) * Math.Pow (Convert.ToDouble (EquipGrowData.WASH_MONEY_COEFFICIENT), EquipWashCount));
		}

		public int GetEquipPartType ()
		{
				LuaDictionary equipDictionary = new LuaDictionary ();
				equipDictionary = GameData.Instance.EquipDictionary;
				return ((EquipInfoItem)(equipDictionary [BaseId])).equipType;
		}

		//属性公式计算
		public Dictionary<UnitPropType,float> GetAttributeChangeValue (int changeEquipLv,int changeEquipCount)
		{
				
				//读取装备的一级属性
				if (EquipAttributeUpgradeData == null) {
						// Reuses one dictionary across calls, so a result from an earlier call is
						// overwritten by the next one.
						EquipAttributeUpgradeData = new Dictionary<UnitPropType, float> ();
				} else {
						EquipAttributeUpgradeData.Clear ();
				}
				
				foreach (UnitPropType key in EquipAttributeData.Keys) {
				
						// The value is the base × (1 + (level − 1) × UPGRADE_COEFFICIENT + washes
						// × CLASS_COEFFICIENT), so level 1 with 0 washes returns the base value
						// unchanged. EquipAttributeData must already be filled by initData.
						float propertyValue = EquipAttributeData [key] * (1 + (changeEquipLv - 1) * EquipGrowData.UPGRADE_COEFFICIENT + changeEquipCount *  EquipGrowData.CLASS_COEFFICIENT);
						EquipAttributeUpgradeData.Add (key, propertyValue);
				}
				return EquipAttributeUpgradeData;
		} 

		/// <summary>
		/// Same formula as GetAttributeChangeValue, but it uses the decoded current level and wash
		/// count and returns a new dictionary on every call.
		/// </summary>
		public Dictionary<UnitPropType,float> GetAttributeOwnValue ()
		{
				Dictionary<UnitPropType,float> EquipAttributeOwnData = new Dictionary<UnitPropType,float> ();
				
				int realWashCount = RealEquipWashCount;
				int realEquipLv = RealEquipLv;
				foreach (UnitPropType key in EquipAttributeData.Keys) {								
						float propertyValue = EquipAttributeData [key] * (1 + (realEquipLv - 1) * EquipGrowData.UPGRADE_COEFFICIENT +  realWashCount * EquipGrowData.CLASS_COEFFICIENT);
						EquipAttributeOwnData.Add (key, propertyValue);
				}
				return EquipAttributeOwnData;
		} 

	  public double getMindValue ()
	  {
		
		  return getAllMindValue (GetAttributeOwnValue ());
	  }

	  /// <summary>
	  /// Weighted sum of stat values, and types not listed add nothing. For example HP 500 adds 10,
	  /// ATK 30 adds 10, a 0.05 crit rate adds 500, and a 0.25 percentage type divided by 0.1 adds
	  /// 2.5.
	  /// </summary>
	  public double getAllMindValue(Dictionary<UnitPropType,float> AttributeValue)
	  {
		double allvalue = 0;
		foreach (UnitPropType key in AttributeValue.Keys) {
			if (key == UnitPropType.HP_MAX) {
				allvalue += AttributeValue [key] / 50;
			} else if (key == UnitPropType.ATK_PHY) {
				allvalue += AttributeValue [key] / 3;
			} else if (key == UnitPropType.CRI_RATE_PHY) { //万份比
				allvalue += AttributeValue [key] * 10000;
			} else if (key == UnitPropType.TENACITY) {
				allvalue += AttributeValue [key];
			} else if (key == UnitPropType.SKILL_HURT_ATTACH_VALUE) {
				allvalue += AttributeValue [key] / 10;
			} else if (key == UnitPropType.SKILL_HURT_PERCENT) {
				allvalue += AttributeValue [key] / 0.1;
			} else if (key == UnitPropType.SKILL_HURTED_ATTACH_VALUE) {
				allvalue += AttributeValue [key] / 10;
			} else if (key == UnitPropType.SKILL_HURTED_PERCENT) {
				allvalue += AttributeValue [key] / 0.1;
			} else if (key == UnitPropType.CURED_ATTACH_VALUE) {
				allvalue += AttributeValue [key] / 10;
			} else if (key == UnitPropType.CURED_ATTACH_PERCENT) {
				allvalue += AttributeValue [key] / 0.1;
			} else if (key == UnitPropType.RESTRAIN_CAREER_HURT_DECREASE) {
				allvalue += AttributeValue [key] / 0.1;
			} else if (key == UnitPropType.RESTRAIN_CAREER_HURT_DECREASE_VALUE) {
				allvalue += AttributeValue [key] / 10;
			} else if (key == UnitPropType.RESTRAIN_EXTRA_HURT) {
				allvalue += AttributeValue [key] / 10;
			} else if (key == UnitPropType.RESTRAIN_EXTRA_HURT_PERCENT) {
				allvalue += AttributeValue [key] / 0.1;
			} else if (key == UnitPropType.BLOCK_MAX_DAMAGE) {
				allvalue += AttributeValue [key] / 10;
			} 
		}
		
		return allvalue;
	  }
	  
	  public List<int> getSuitItem()
	  {
		// Filled only while the list is null. An item with SuitId 0 keeps an empty list, and a
		// filled list is never reloaded.
		if (EquipSuitItem == null) {
			
	      EquipSuitItem = new List<int>();
		
		LuaDictionary suitdictionary = new LuaDictionary();
		
		suitdictionary = GameData.Instance.EquimentDataDictionary;	
		LuaDictionary equipDictionary = new LuaDictionary ();
		equipDictionary = GameData.Instance.EquipDictionary;
		int suitid =((EquipInfoItem) (equipDictionary[BaseId])).SuitId;
		if(suitid !=0)
		{
		
			string equipSucitItem = ((EquipmentData)(suitdictionary[suitid])).equipItem;
			Debuger.Log(".................................................equiSuitItem"+equipSucitItem);
			// The config equipItem string holds item ids separated by '#', which are parsed into
			// integers.
			EquipSuitItem =  SwitchUtil.Split2Int(equipSucitItem,'#');
			
		}
		  
		}
		
		return EquipSuitItem;
		
	  }
}
