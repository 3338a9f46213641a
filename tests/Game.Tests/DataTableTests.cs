using System.Collections;
using System.Linq;
using Xunit;

// The models that read the item, chapter, map, reward-mission and quality tables (Assets/DataSource), each fed
// as the server feeds it: the bag (32, 37), the chapters (62), the reward missions (50), a card of quality 2.
[Collection("game")]
public class DataTableTests
{
    private readonly GameSession m_Game;

    public DataTableTests(GameSession game)
    {
        m_Game = game;
    }

    [Fact]
    public void TheBagSortsEachTypeByItsTablesOrderAndAnEquipmentSlotGetsItsAttributes()
    {
        // packet 32: two items of each type, each pair in the reverse of its table order
        m_Game.Push("32 short:8" + Slot(901, 10001, 1) + Slot(902, 10002, 1) + Slot(903, 20001, 2) + Slot(904, 20002, 2)
            + Slot(905, 40001, 3) + Slot(906, 40002, 3) + Slot(907, 30011, 4) + Slot(908, 30012, 4));
        BagData bag = BagData.Instance;
        Assert.True(m_Game.RunUntil(() => bag.bagList.ContainsKey(908L), 10), "no bag");
        Assert.Equal(new[] { 10002, 10001 }, bag.consumeList.Select(i => i.itemId));
        Assert.Equal(new[] { 20002, 20001 }, bag.equipList.Select(i => i.itemId));
        Assert.Equal(new[] { 40002, 40001, 30012, 30011 }, bag.sucaiList.Select(i => i.itemId));

        // packet 37: a new equipment slot; Leader keeps its record with the item's star and attribute
        m_Game.Push("37 long:909 int:20001 int:2 int:1 byte:0");
        Assert.True(m_Game.RunUntil(() => bag.equipList.Count == 3, 10), "no equipment slot");
        EquipInfo equip = (EquipInfo)Leader.Instance.AllEquipData["909"];
        Assert.Equal(1, equip.EquipStarLv);
        Assert.Equal(20f, equip.EquipAttributeData[UnitPropType.ATK_PHY]);
        Assert.Equal(1, equip.GetEquipPartType());
        Assert.Equal(20002, bag.equipList[0].itemId);
    }

    [Fact]
    public void Packet62ReadsChapter1WithItsPassedStagesAndWithout()
    {
        NewMapStageModel model = NewMapStageModel.GetInstance();
        // stage 1001 passed in mode 1, chapter 1's mode-1 gift taken
        m_Game.Push("62 byte:0 int:1001 int:1 int:1001 int:1 int:1 int:1001 byte:1 byte:1 byte:0 byte:0 int:1 int:1 string:1 int:0");
        Assert.True(m_Game.RunUntil(() => model.ChpterGiftOfMode.ContainsKey(1), 10), "no chapter data");
        Assert.Equal(1, model.curMapId);
        Assert.Equal(1, model.curChpterId);
        Assert.Equal(1, ((PassStageData)model.PassStageDictionary[1001]).mapId);
        Assert.Contains(1, model.PassMap.Cast<int>());
        Assert.Equal(1, model.getSartCount(1));
        Assert.Equal(new ArrayList { 0, 1001 }, model.SetCurStageId(1, 1));

        // nothing passed: the same chapter, the stage list cleared
        m_Game.Push("62 byte:0 int:1001 int:1 int:1001 int:0 int:0 int:0");
        Assert.True(m_Game.RunUntil(() => model.ChpterGiftOfMode.Count == 0, 10), "no chapter data");
        Assert.Equal(1, model.curChpterId);
        Assert.Equal(1, model.curMapId);
        Assert.Equal(0, model.PassStageDictionary.Count);
        Assert.True(model.IsOpenStage(1001, 1));
    }

    [Fact]
    public void Packet50SortsTheMissionsByTheirTablesType()
    {
        // mission 101 (type 2) with hero slot "7" out on it, then mission 102 (type 1), free
        m_Game.Push("50 short:2 byte:2 byte:0 byte:3 int:101 byte:1 long:60000 int:80 string:7 string: int:0 byte:0 byte:0 byte:0"
            + " byte:1 byte:0 byte:3 int:102 byte:0 string: int:0 byte:0 byte:0 byte:0");
        RwMissionDataModel model = RwMissionDataModel.Instance;
        Assert.True(m_Game.RunUntil(() => model.rwMissionDataList.Count == 2, 10), "no missions");
        Assert.Equal(new[] { 102, 101 }, model.rwMissionDataList.Select(m => m.missionId));
        Assert.Equal("7", model.rwMissionDataList[1].useHeroIdList[0]);
        Assert.Equal(new[] { "7" }, model.rwMissionBattledHeroList.Cast<string>());
    }

    [Fact]
    public void AHeroOutOnAMissionIsBusyForABagIdStringMadeElsewhere()
    {
        // mission 101 with hero slot "9" out on it; the role list asks with the card's bag id turned into a string
        m_Game.Push("50 short:1 byte:2 byte:0 byte:3 int:101 byte:1 long:60000 int:80 string:9 string: int:0 byte:0 byte:0 byte:0");
        RwMissionDataModel model = RwMissionDataModel.Instance;
        Assert.True(m_Game.RunUntil(() => model.rwMissionBattledHeroList.Contains("9"), 10), "no missions");
        Assert.True(model.isBattleInMission(9L.ToString()));
        Assert.False(model.isBattleInMission(7L.ToString()));
    }

    [Fact]
    public void ACardOfQuality2GetsTheBonusOfEachQualityUpToIt()
    {
        // as the stage Lua places a card; hero 1001 is a fighter: quality 1 adds no attack, quality 2 adds 10
        Leader.Instance.EnemyList.Clear();
        LineUpModel.GetInstance().AddRoleCardInfo(1001, 2, 1, 1, 2, false, "");
        RoleCardInfo card = (RoleCardInfo)Leader.Instance.EnemyList[0];
        Leader.Instance.EnemyList.Clear();
        Assert.Equal(2, card.QualityLevel);
        Assert.Equal(10f, card.AttachPropertyDic[UnitPropType.ATK_PHY]);
    }

    [Fact]
    public void TheExplorationRecommendsOnlyHuntersOfTheDestinationsQuality()
    {
        // as the exploration Lua does: two owned hunters 1001 of quality 1 and 2, destination 2 asks for quality 2
        RoleCardInfo low = Leader.Instance.GetCardById(1001, 1, 1, 1);
        low.CardSignId = 9901;
        RoleCardInfo high = Leader.Instance.GetCardById(1001, 1, 1, 2);
        high.CardSignId = 9902;
        Leader.Instance.AddRoleCard(low);
        Leader.Instance.AddRoleCard(high);
        try
        {
            HunterExploreDataModel.m_iDstId = 2;
            HunterExploreDataModel.Instance.recommendBattle(2);
            Assert.Single(HunterExploreDataModel.Instance.useHeroIdList);
        }
        finally
        {
            Leader.Instance.DeleteCardByCardSignId("9901");
            Leader.Instance.DeleteCardByCardSignId("9902");
        }
    }

    [Fact]
    public void TheCardSoundTableGivesEachCardItsDeathClip()
    {
        // DeadState and DodgeState play the DieSound of the dying card's row
        Assert.Equal("die_1001", ((CardSoundItem)GameData.Instance.CardSoundDictionary[1001]).DieSound);
        Assert.Equal("die_2001", ((CardSoundItem)GameData.Instance.CardSoundDictionary[2001]).DieSound);
    }

    // A bag slot of packet 32: slot id, item id, type, count 1, not new, not locked.
    private static string Slot(long bagId, int itemId, int type)
    {
        return " long:" + bagId + " int:" + itemId + " int:" + type + " short:1 int:0 byte:0";
    }
}
