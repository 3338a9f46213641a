/*
 * Drives the sky arena menu view. It binds the view to SkyArenaMenuModel and decodes packet 64,
 * whose first byte selects a sub-message. Each sub-message is read field by field into one of the
 * nested structs and forwarded to the UI under notification "64", except the leave-time update,
 * which goes out as a bare int under "ADVENTURE_TIME". The enemy-list sub-message also rebuilds
 * each enemy hero card from a key=value string and stores the opponent's name and head in the
 * model. Sub-types not listed are read no further and raise no notification.
 */
using System.Collections.Generic;
using System.Globalization;

public class SkyArenaMenuMediator : BaseMediator
{
    public SkyArenaMenuMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = "sky_arena_menu";
        LUAName = "sky_arena_menu";
        ModelData = new object[] { SkyArenaMenuModel.GetInstance() };

        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        LNetManager.GetInstance().RegisterRecvHandle(byte.Parse("64"), skyarena_match);//注册天空竞技场协议
        

        base.CRegisterAllNotification();

    }

    #region 协议处理
    /** 天空竞技场 战报协议 */
    private void skyarena_match(Packet Data)
    {
        // UpdateInfo is a struct, so the copy boxed into the notification is taken only after all
        // its fields are filled.
        UpdateInfo info;
        info = new UpdateInfo();

        // Sub-type byte. Every later read depends on it, so fields must be consumed in exactly the
        // server's order.
        info.type = Data.readByte();
        Debuger.Log("type类型：" + info.type);


        //请求战场信息
        if (info.type == (int)SkyArenaMenuAckType.MENU_ENEMYLISTINFO)
        {
            
            
            // The 64-bit id is kept as decimal text.
            info.uuid = Data.readLong().ToString();
            info.name = Data.readString();
            info.head = Data.readInt();

            // The opponent's name and head are also stored on the shared model, which
            // SkyArenaWinMediator hands to its own view as well.
            SkyArenaMenuModel.GetInstance().FighterName = info.name;
            SkyArenaMenuModel.GetInstance().FighterHead = info.head;

            info.time = Data.readInt();

            info.foe_hero_num = Data.readInt();

            // hero_num and herolist stay unset; only the foe list is filled.
            info.foe_herolist = new List<RoleCardInfo>();

            // Each hero record is read as a long, an int (card data id), an int (slot), an int and
            // a string (attributes).
            for (int i = 0; i < info.foe_hero_num; i++)
            {
                long Id_card = Data.readLong();
                int Id_data = Data.readInt();
                int pos = Data.readInt();
                int gs = Data.readInt();
                string datas = Data.readString();



                // Creates the card from its data id with fixed values of 1 and an empty string,
                // then applies the slot. A "position" key in the attribute string overrides that
                // slot.
                RoleCardInfo card= Leader.Instance.GetCardById(Id_data, 1, 1,1, string.Empty);
                card.Position = (byte)pos;

                // The attribute string is made of '#'-separated key=value pairs, e.g.
                // "Lv=30#star=4#skillList=101|2@#equipList=5|6|#property=1:12.5|". Unknown keys
                // are skipped, and a malformed number throws and ends the handler without a
                // notification.
                string[] node_p = datas.Split('#');

                for (int j = 0; j < node_p.Length; j++)
                {
                    string[] node_l = node_p[j].Split('=');
                    if (node_l[0] == "Lv")
                        card.CurLevel = int.Parse(node_l[1]);
                    else if (node_l[0] == "star")
                        card.StarLevel = int.Parse(node_l[1]);
                    else if (node_l[0] == "quality")
                        card.QualityLevel = int.Parse(node_l[1]);
                    else if (node_l[0] == "position")
                        card.Position = byte.Parse(node_l[1]);
                    else if (node_l[0] == "skillList")
                    {
                        // Each '@' entry has the form skillId|level, and empty entries are
                        // skipped. Every card skill with that id is activated at that level and
                        // has its command level updated; ids the card lacks change nothing.
                        string[] skillnode = node_l[1].Split('@');

                            foreach (string skill_id in skillnode)
                            {
                                
                                if (skill_id == string.Empty || skill_id == null)
                                {
                                    continue;
                                }
                                string[] skillLevel = skill_id.Split('|');
                                foreach (CardSkillInfo model in card.CardSkillInfo)
                                {
                                    if (model.SkillId == int.Parse(skillLevel[0]))
                                    {
                                        model.IsActive = true;
                                        model.SkillLevel = int.Parse(skillLevel[1]);
                                        model.UpdateCommandLevel();

                                    }
                               }
                            }
                    }
                    else if (node_l[0] == "equipList")
                    {
                        // Empty ids left by a trailing '|' are skipped. Each id is passed as both
                        // arguments to CreateEquipInfoById, and the result is appended to
                        // EquipList.
                        string[] ids = node_l[1].Split('|');

                        foreach (string id in ids)
                        {
                            if (id == string.Empty)
                            {
                                continue;
                            }
                            int equipId = int.Parse(id);
                            EquipInfo equip = card.CreateEquipInfoById(equipId, equipId);
                            card.EquipList.Add(equip);
                        }
                    }
                    else if (node_l[0] == "property") {
                        // Entries have the form propId:value. The value is parsed with the
                        // invariant culture, so '.' is the decimal point whatever the device
                        // locale, and it overwrites that property in BasePropertyDic.
                        string[] node_ps= node_l[1].Split('|');

                        foreach(string node_p1 in node_ps){
                            if (node_p1!=string.Empty) {
                            string[] property=node_p1.Split(':');
                            int id=int.Parse(property[0]);
                            float value=float.Parse(property[1], CultureInfo.InvariantCulture);
                            card.BasePropertyDic[(UnitPropType)id]=value;
                            }
                        }
                    }
                }
                // Called once per card, after all its attributes are applied and before the card
                // joins the list.
                card.UnLockSkill(null);
                info.foe_herolist.Add(card);
            }

            UIManager.GetInstance().SendNotification("64", info);
        }
        else if (info.type == (int)SkyArenaMenuAckType.MENU_RESULT)
        {
            // Battle-start answer: one byte flag follows the type.
            If_start_battle menu_skyarena_if_start_battle;
            menu_skyarena_if_start_battle = new If_start_battle();
            menu_skyarena_if_start_battle.type = info.type;

            menu_skyarena_if_start_battle.if_start = Data.readByte();

            UIManager.GetInstance().SendNotification("64", menu_skyarena_if_start_battle);
        }
        else if (info.type == (int)SkyArenaMenuAckType.MENU_SECTION_END)
        {
            section_jiesuan menu_skyarena_section_jiesuan;
            menu_skyarena_section_jiesuan = new section_jiesuan();
            menu_skyarena_section_jiesuan.type = info.type;

            // Section result: three flag bytes, a reward count byte, then that many pairs of (type
            // byte, value int). A count of 0 leaves an empty list.
            menu_skyarena_section_jiesuan.section = Data.readByte();
            menu_skyarena_section_jiesuan.if_jinsheng = Data.readByte();
            menu_skyarena_section_jiesuan.if_zuigao = Data.readByte();



            menu_skyarena_section_jiesuan.reward_num = Data.readByte();
            menu_skyarena_section_jiesuan.reward_list = new List<reward_info>();
            for (int i = 0; i < menu_skyarena_section_jiesuan.reward_num; i++) {
                reward_info reward = new reward_info();
                reward.type = Data.readByte();
                reward.value = Data.readInt();
                menu_skyarena_section_jiesuan.reward_list.Add(reward);
            
            }

            UIManager.GetInstance().SendNotification("64", menu_skyarena_section_jiesuan);
        }
        else if (info.type == (int)SkyArenaMenuAckType.MENU_FINAL_END)
        {
            saiji_jiesuan menu_skyarena_saiji_jiesuan;
            menu_skyarena_saiji_jiesuan = new saiji_jiesuan();
            menu_skyarena_saiji_jiesuan.type = info.type;


            // The season result reuses the reward layout, then reads the player frame int. Its
            // section field is never read here and stays 0.
            menu_skyarena_saiji_jiesuan.reward_num = Data.readByte();
            menu_skyarena_saiji_jiesuan.reward_list = new List<reward_info>();
            for (int i = 0; i < menu_skyarena_saiji_jiesuan.reward_num; i++)
            {
                reward_info reward = new reward_info();
                reward.type = Data.readByte();
                reward.value = Data.readInt();
                menu_skyarena_saiji_jiesuan.reward_list.Add(reward);

            }

            menu_skyarena_saiji_jiesuan.reward_player_frame = Data.readInt();

            UIManager.GetInstance().SendNotification("64", menu_skyarena_saiji_jiesuan);
        }
        else if (info.type == (int)SkyArenaMenuAckType.MENU_MONEY_UPDATE_ACTIVE)
        {
            match_refresh menu_match_refresh;

            menu_match_refresh = new match_refresh();

            menu_match_refresh.type = info.type;
            menu_match_refresh.matchMoney = Data.readInt();

            UIManager.GetInstance().SendNotification("64", menu_match_refresh);
        }
        else if (info.type == (int)SkyArenaMenuAckType.MENU_LEAVE_TIME_UPDATE_ACTIVE) {
           
           
            // The remaining time is sent as a plain int under "ADVENTURE_TIME" rather than as a
            // struct under "64".
            int remainTime = Data.readInt();

            UIManager.GetInstance().SendNotification("ADVENTURE_TIME", remainTime);
     

        }
        else if (info.type == (int)SkyArenaMenuAckType.MENU_MONEY_REFRESH) {

            sky_arena_money_refresh menu_sky_arena_money_refresh;
            menu_sky_arena_money_refresh = new sky_arena_money_refresh();

            menu_sky_arena_money_refresh.type = info.type;
            menu_sky_arena_money_refresh.money = Data.readInt();

            UIManager.GetInstance().SendNotification("64", menu_sky_arena_money_refresh); 
        }
    }
    #endregion

    //接收标准协议结构
    public struct UpdateInfo
    {
        /// <summary>
        /// Sub-type byte. Every struct sent under "64" carries it as its type, the only field that
        /// tells them apart.
        /// </summary>
        public byte type;  //0
        //enemy
        public string uuid; //1
        public string name;//2
        public int head;//4
        public int time;//5
        //myself
        public int hero_num;//小伙伴
        public List<RoleCardInfo> herolist;//小伙伴
        //enemy
        public int foe_hero_num;//小伙伴
        public List<RoleCardInfo> foe_herolist;//小伙伴

    }

    //完整角色信息
    public struct heroInfo
    {
        public int Id;//角色ID
        public int position;//3
        public int GS;//4
        public string datas;//5

        public int iconId;

    }

    //匹配协议
    public struct match_refresh
    {
        public byte type;//1
        public int matchMoney;//2
    }

    public struct reward_info {
        public byte type;
        public int value;
    }

    //赛季结算
    public struct saiji_jiesuan
    {
        public byte type;//1
        public byte section;//2
        /// <summary>
        /// The count is read as a byte, so at most 255 rewards.
        /// </summary>
        public byte reward_num; //2
        public List<reward_info> reward_list;//2
        public int reward_player_frame;
    
    }

    // 赛段结算
    public struct section_jiesuan
    {
        public byte type;//1
        public byte section;//2
        public byte if_jinsheng;//3
        public byte if_zuigao;//3
        public byte reward_num; //4 
        public List<reward_info> reward_list;//4
    }


    //战报返回是否进入战斗
    public struct If_start_battle
    {
        public byte type;//1
        public byte if_start;//2
    }

    //竞技场积分刷新
    public struct sky_arena_money_refresh
    {
        public byte type;
        public int money;
    }
}
