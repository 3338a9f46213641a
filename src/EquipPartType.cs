using UnityEngine;

//角色装备部位
public class EquipPartType
{
	//帽子
	public const int EQUIP_PART_HAT = 0;
	//盔甲
	public const int EQUIP_PART_ARMOR = 1;
	//武器
	public const int EQUIP_PART_WEAPONS = 2;
	//鞋子
	public const int EQUIP_PART_FOOT = 3;
	//纪念物
	public const int EQUIP_PART_SOUVENIR = 4;
	//法器
	public const int EQUIP_PART_SPELL = 5;
	//其他
	public const int EQUIP_PART_OTHER = 6;
}
