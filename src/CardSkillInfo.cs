/*
 * Holds one card skill's data and its commands, and builds the shown description from the template
 * in GameData.Instance.SkillDictionary. InitData sets level 1 and the active flag, then
 * UpdateCommandLevel pushes the level and owner into every command and rebuilds SkillDesc. Clone
 * copies the plain fields but gets its commands anew from CommandLibrary. AnalysisSkillDesc first
 * replaces T-tokens and then H/P-tokens in the template with numbers computed from operation data
 * and SkillLevel.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class CardSkillInfo
{
    public int SkillId;
    public string SkillName;
    public int SkillIcon;
    public int SkillLevel;
    public int SkillMaxLevel;
    public string SkillDesc;
    public bool IsActive;
    public EnumLibrary.SkillType SkillType;
    public EnumLibrary.ItemQuality SkillQuality;
    public List<BaseCommand> Commands = new List<BaseCommand>();
    public RoleCardInfo SkillOwner;

    public CardSkillInfo()
    {
    }

    /// <summary>
    /// 初始化技能激活类型和技能等级
    /// </summary>
    public void InitData()
    {
        // The level is reset to 1 before it is pushed into the commands, so InitData discards any
        // earlier level.
        SkillLevel = 1;

        if (SkillType == EnumLibrary.SkillType.SKILL_NORMAL || SkillType == EnumLibrary.SkillType.SKILL_ACTIVE)
        { // 普通技能或主动技能
            IsActive = false;
        }
        else
        { // 其他类型
            IsActive = true;
        }

        UpdateCommandLevel();

    }


	/// <summary>
	/// Call this after changing SkillLevel or SkillOwner. Each command takes both values and then
	/// runs UpdateChildCommandLevel, and SkillDesc is rebuilt because its numbers depend on the
	/// level.
	/// </summary>
	public void UpdateCommandLevel()
    {
        foreach (BaseCommand commnad in Commands)
        {
            commnad.CommandLevel = SkillLevel;
            commnad.RoleCard = SkillOwner;
            commnad.UpdateChildCommandLevel();
        }

        SkillDesc = AnalysisSkillDesc();
    }
    #region  克隆技能   
    /// <summary>
    /// 克隆技能
    /// </summary>
    /// <returns></returns>
    public CardSkillInfo Clone(UnitPropData Prop=null)
    {
        // SkillDesc is not copied. The commands come from CommandLibrary by the config's ExcuteId
        // and each gets the level, the owner and Prop as UnitData. SkillId must be a key of
        // SkillDictionary, or the lookup throws.
        CardSkillInfo skillInfo = new CardSkillInfo();
        skillInfo.SkillId = SkillId;
        skillInfo.SkillName = SkillName;
        skillInfo.SkillIcon = SkillIcon;
        skillInfo.IsActive = IsActive;
        skillInfo.SkillMaxLevel = SkillMaxLevel;
        skillInfo.SkillLevel = SkillLevel;
        skillInfo.SkillQuality = SkillQuality;
        skillInfo.SkillType = SkillType;
        skillInfo.SkillOwner = SkillOwner;

        SkillInfoItem skillItem = GameData.Instance.SkillDictionary[SkillId];
        skillInfo.Commands = CommandLibrary.GetIntance().GetCommand(skillItem.ExcuteId);

        foreach (BaseCommand commnad in skillInfo.Commands)
        {
            commnad.CommandLevel = SkillLevel;
            commnad.RoleCard = SkillOwner;
            commnad.UnitData = Prop;
            commnad.UpdateChildCommandLevel();
        }

        return skillInfo;
    }
    #endregion


    #region  技能Tips描述解析
    public string AnalysisSkillDesc()
    {
        string skillDesc = GameData.Instance.SkillDictionary[SkillId].SkillDesc;//描述
        // reg1 matches H or P, optional percent signs, 1 to 6 digits, an optional bracketed index
        // and an optional *count, as in H%1001[2]*3; reg2 matches T, digits and an optional
        // bracketed index, as in T1001[2].
        string reg1 = @"[HP]{1}%*\d{1,6}\[*\d*\]*\*?\d*";
        string reg2 = @"T{1}\d{1,6}\[*\d*\]*";
        MatchCollection mc1 = Regex.Matches(skillDesc, reg1, RegexOptions.Multiline);
        MatchCollection mc2 = Regex.Matches(skillDesc, reg2, RegexOptions.Multiline);
        string CurrentHP = string.Empty;

        // Buff infos found in the T pass, keyed by the buff's OPId, so that the H/P pass can use
        // their time and rate.
        Dictionary<int, BuffInfoItem> CopyItem = new Dictionary<int, BuffInfoItem>();
        foreach (Match m in mc2)
        {
            Match BufferOPId = Regex.Match(m.Value, @"\d{1,5}"); //技能Id
            Match Senquece = Regex.Match(m.Value, @"\[{1}\d{1,3}\]{1}"); //序列Id
            // The bracketed index is 1-based in the text and is converted to 0-based: T1001[2]
            // uses entry 1, and a token with no index uses entry 0.
            int swhichIndex = 0;
            if (Senquece.Value != string.Empty)
            {
                swhichIndex = int.Parse(Senquece.Value.Substring(1, Senquece.Value.Length - 2)) - 1;
            }
            int tempThreeCMDid = int.Parse(BufferOPId.Value);
            List<OperationDataConfigItem> BufferOPItems = CommandLibrary.GetIntance().GetOperationDataById(tempThreeCMDid);
            if (BufferOPItems == null)
            {
                continue;
            }
            float extraValue = 0;
            float Result = 0;
            // For Type other than 2 the value is Parameter1 plus GrowValue1 per level above 1, so
            // 10 with grow 2.5 at level 3 gives 15. For Type 2, Parameter1 names a buff whose
            // BuffTime is the base, and LastTime is the growth per level.
            float CurrentTime = float.Parse(BufferOPItems[swhichIndex].LastTime);
            BuffInfoItem buffInfo = null;
            if (BufferOPItems[swhichIndex].Type != 2)
            {
                extraValue = BufferOPItems[swhichIndex].Parameter1;
                CurrentTime = float.Parse(BufferOPItems[swhichIndex].GrowValue1);
                Result = extraValue + CurrentTime * (SkillLevel - 1);
            }
            else
            {
                int buffid = (int)BufferOPItems[swhichIndex].Parameter1;
                if (!GameData.Instance.BuffDictionary.ContainsKey(buffid))
                {
                    Debug.LogError(tempThreeCMDid + ":不存在BUFFid:" + buffid);
                    // A missing buff id is logged and its token is left in the text.
                    continue;
                }
                buffInfo = GameData.Instance.BuffDictionary[buffid];
                extraValue = buffInfo.BuffTime;
                Result = extraValue + CurrentTime * (SkillLevel - 1);
            }
            // Rounds to four decimals: 1.23456 becomes 1.2346.
            float temp = Mathf.Round(Result * 10000);
            Result = temp / 10000;
            // Replace changes every occurrence of the same token text at once and wraps the number
            // in the bracketed markers.
            skillDesc = skillDesc.Replace(m.Value, "[00ff00]" + Result.ToString() + "[-]");
            if (buffInfo != null)
            {
                if (!CopyItem.ContainsKey(buffInfo.OPId))
                {
                    CopyItem.Add(buffInfo.OPId, buffInfo);
                }

            }
        }


        foreach (Match m in mc1)
        {
            // The whole token text is kept so that this occurrence can be found and replaced
            // later.
            CurrentHP = m.Value;
            Match ThreeCMDId = Regex.Match(m.Value, @"\d{1,5}"); //技能Id
            Match hpState = Regex.Match(m.Value, @"%{1}");
            Match hpCountString = Regex.Match(m.Value, @"\*\d{1,3}");//结算大于1值
            Match Senquece = Regex.Match(m.Value, @"\[{1}\d{1,3}\]{1}"); //序列Id
            int tempThreeCMDid = int.Parse(ThreeCMDId.Value);
            int OwerRealmGrow = 0;
            bool IsBili = false;
            // A percent sign switches the math to Parameter2, GrowValue2 and GrowPer2 and shows
            // the result as a percentage.
            if (hpState.Value != string.Empty)
            {
                IsBili = true;
            }
            // A *n suffix (up to three digits) sets the count n; without it the count is 1.
            int HpCount = 1;
            if (hpCountString.Value != string.Empty)
            {
                HpCount = int.Parse(hpCountString.Value.Substring(1));
            }
            int swhichIndex = 0;
            if (Senquece.Value != string.Empty)
            {
                swhichIndex = int.Parse(Senquece.Value.Substring(1, Senquece.Value.Length - 2)) - 1;
            }
            List<OperationDataConfigItem> RealHpitems = CommandLibrary.GetIntance().GetOperationDataById(tempThreeCMDid);
            if (RealHpitems == null)
            {
                continue;
            }

            List<OperationDataConfigItem> RealDealHps = new List<OperationDataConfigItem>();
            // When the first entry's ExcuteCMDId is 1048 and the index is 0 (no index or [1]), the
            // second entry is used.
            if (RealHpitems[0].ExcuteCMDId == 1048 && swhichIndex == 0)
            {
                swhichIndex = 1;
            }
            // Keeps the selected entry and each later entry with the same ExcuteCMDId: with index
            // 1 and ids 5, 7, 7, 9, 7 it keeps entries 1, 2 and 4.
            int tempCount = 0;
            foreach (OperationDataConfigItem t in RealHpitems)
            {
                if (swhichIndex == tempCount)
                {
                    OwerRealmGrow = t.ExcuteCMDId;
                    RealDealHps.Add(t);
                }
                else if (swhichIndex < tempCount && OwerRealmGrow == t.ExcuteCMDId)
                {
                    RealDealHps.Add(t);
                }
                tempCount++;
            }

            // Each entry counts as base + grow*(level-1) + base*per*(level-1), where base is the
            // absolute parameter: base 100, grow 20 and per 0.1 at level 3 give 100 + 40 + 20 =
            // 160.
            float skillHpRate;
            float growValue;
            float apPer;
            float addRealHp = 0;
            bool Isbili = false;
            if (IsBili)
            {
                skillHpRate = Mathf.Abs(RealDealHps[0].Parameter2);
                growValue = float.Parse(RealDealHps[0].GrowValue2);
                apPer = float.Parse(RealDealHps[0].GrowPer2);
                Isbili = true;
            }
            else
            {
                skillHpRate = Mathf.Abs(RealDealHps[0].Parameter1);
                growValue = float.Parse(RealDealHps[0].GrowValue1);
                apPer = float.Parse(RealDealHps[0].GrowPer1);
            }

            // If the T pass recorded a buff under this operation id, only the first entry counts.
            // When ExcuteTime is 6 and both BuffTime and BuffRate are positive, it is multiplied
            // by BuffTime / BuffRate rounded down, so 5 / 2 gives 2.
            if (CopyItem.ContainsKey(tempThreeCMDid))
            {
                addRealHp = skillHpRate + growValue * (SkillLevel - 1) + skillHpRate * apPer * (SkillLevel - 1);
                if (CopyItem[tempThreeCMDid].BuffTime > 0 && CopyItem[tempThreeCMDid].BuffRate > 0 && RealDealHps[0].ExcuteTime == 6)//BUFF
                {
                    int CalTime = Mathf.FloorToInt(CopyItem[tempThreeCMDid].BuffTime / CopyItem[tempThreeCMDid].BuffRate);
                    addRealHp *= (CalTime);
                }
            }else
            {
                // With no count, all kept entries are summed; a non-percent entry whose base is
                // below 1 also makes the result show as a percentage.
                if (HpCount==1)
                {
                    foreach (OperationDataConfigItem t in RealDealHps)
                    {
                        if (IsBili)
                        {
                            skillHpRate = Mathf.Abs(t.Parameter2);
                            growValue = float.Parse(t.GrowValue2);
                            apPer = float.Parse(t.GrowPer2);
                        }
                        else
                        {
                            skillHpRate = Mathf.Abs(t.Parameter1);
                            growValue = float.Parse(t.GrowValue1);
                            apPer = float.Parse(t.GrowPer1);
                            if (skillHpRate < 1)
                            {
                                Isbili = true;
                            }
                        }
                        addRealHp += skillHpRate + growValue * (SkillLevel - 1) + skillHpRate * apPer * (SkillLevel - 1);

                    }
                }
                else
                {
                   //只计算第一个治疗量 剩下的*次数
                   addRealHp = (skillHpRate + growValue * (SkillLevel - 1) + skillHpRate * apPer * (SkillLevel - 1)) * HpCount;
                }
               
            }
            // Only the text up to the end of the first occurrence is rewritten, so just that
            // occurrence changes and later identical tokens are handled by their own matches.
            int index = skillDesc.IndexOf(CurrentHP);
            string StartSkillInfo = skillDesc.Substring(0, index + CurrentHP.Length);
            string EndSkillInfo = skillDesc.Substring(index + CurrentHP.Length);
            float temp = Mathf.Round(addRealHp * 10000);
            addRealHp = temp / 10000;
            // Percentage results are multiplied by 100 and followed by a percent sign, so 0.15
            // becomes 15%.
            if (Isbili)
            {
                 StartSkillInfo = StartSkillInfo.Replace(CurrentHP, "[00ff00]" + addRealHp * 100 + "%[-]");
            }else
            {
                StartSkillInfo = StartSkillInfo.Replace(CurrentHP, "[00ff00]" + addRealHp.ToString() + "[-]");
            }
           
            skillDesc = StartSkillInfo + EndSkillInfo;
        }
        // Braces are stripped only after all tokens have been replaced.
        skillDesc = skillDesc.Replace("{", string.Empty);
        skillDesc = skillDesc.Replace("}", string.Empty);
        return skillDesc;
    }
    #endregion

}
