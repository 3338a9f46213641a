/*
 * Debug panel with five rows of id, level and position inputs. createRole turns the filled rows
 * into enemy cards in Leader.Instance.EnemyList and loads them into the right-side lineup slots.
 * readTable does the reverse and writes the current enemy list back into the rows. initTestRoleBox
 * must run first to bind children Widget_Input0 to Widget_Input4, because every other method
 * indexes rows 0 to 4.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TestRoleBox : MonoBehaviour
{
    /// <summary>
    /// Row i is bound to child Widget_Input i; the list is filled by initTestRoleBox, which only
    /// appends.
    /// </summary>
    private List<RoleInfo> roleInfoList = new List<RoleInfo>();

    public void initTestRoleBox()
    {
        for (int i = 0; i < 5; i++)
        {
            Transform trans = transform.FindChild("Widget_Input" + i);

            RoleInfo roleInfo = new RoleInfo();
            roleInfo.inputId = trans.FindChild("Input_Id").GetComponent<UIInput>();
            roleInfo.inputLv = trans.FindChild("Input_Lv").GetComponent<UIInput>();
            roleInfo.inputPos = trans.FindChild("Input_Pos").GetComponent<UIInput>();

            roleInfoList.Add(roleInfo);
        }
    }
    public void createRole()
    {
        // Clears the old enemies and slots first, so the rows replace the previous set rather than
        // add to it.
        removeRole();

        for (int i = 0; i < 5; i++)
        {
            RoleInfo roleInfo = roleInfoList[i];
            int id = verify(roleInfo.inputId.value);
            int lv = verify(roleInfo.inputLv.value);
            int pos = verify(roleInfo.inputPos.value);

            // Blank fields come back as -1, so any row with an empty field or a value below 1 is
            // skipped.
            if (id < 1 || lv < 1 || pos < 1)
                continue;

            // The position is cast to byte in an unchecked context, so for example 260 would
            // become 4.
            cloneData(id, lv, (byte)pos);

            Debug.Log("----------" + i + "----------");
            Debug.Log("id = " + id);
            Debug.Log("lv = " + lv);
            Debug.Log("pos = " + pos);
        }

        // Loads the rebuilt enemy list into the right-side slots once, after all rows are
        // processed.
        LineUpModel.GetInstance().GetRightSideSlotMap().LoadLineUpRole(Leader.Instance.EnemyList, false);
    }
    public void removeRole()
    {
        Debug.Log("removeRole");

        Leader.Instance.EnemyList.Clear();
        LineUpModel.GetInstance().GetRightSideSlotMap().ClearAllSlot();
    }


    public int verify(string s)
    {
        // Null or empty text gives -1, which createRole treats as a blank row; non-numeric text
        // makes int.Parse throw a FormatException.
        if (string.IsNullOrEmpty(s))
            return -1;
        return int.Parse(s);
    }

    public void cloneData(int id, int lv, byte pos)
    {
        RoleCardInfo mCard = Leader.Instance.GetCardById(id, lv, 1, 1, string.Empty);
        mCard.Position = pos;

        // Every skill on the new card is switched on before the card is added to the enemy list.
        foreach (CardSkillInfo skill in mCard.CardSkillInfo)
            skill.IsActive = true;

        Leader.Instance.EnemyList.Add(mCard);
    }

    public void readTable()
    {
        // An empty enemy list blanks all five rows and stops.
        int size = Leader.Instance.EnemyList.Count;
        if (size == 0)
        {
            clearTable();
            return;
        }

        // EnemyList is an ArrayList, so each item is cast with as; an item that isn't a
        // RoleCardInfo gives null.
        ArrayList list = Leader.Instance.EnemyList;
        for (int i = 0; i < size; i++)
        {
            RoleCardInfo mCard = list[i] as RoleCardInfo;
            RoleInfo roleInfo = roleInfoList[i];
            roleInfo.setRoleInfo(string.Empty + mCard.CardId, string.Empty + mCard.CurLevel, string.Empty + mCard.Position);
        }

        // Rows after the last enemy are blanked, so leftovers from an earlier read don't remain.
        for (int i = size; i < 5; i++)
        {
            RoleInfo roleInfo = roleInfoList[i];
            roleInfo.setRoleInfo(string.Empty, string.Empty, string.Empty);
        }
    }

    public void clearTable()
    {
        for (int i = 0; i < 5; i++)
        {
            RoleInfo roleInfo = roleInfoList[i];
            roleInfo.setRoleInfo(string.Empty, string.Empty, string.Empty);
        }
    }
    public class RoleInfo
    {
        public UIInput inputId;
        public UIInput inputLv;
        public UIInput inputPos;

        public void setRoleInfo(string id, string lv, string pos)
        {
            inputId.value = id;
            // An empty level falls back to "1", so blanked rows still show a level of 1.
            inputLv.value = string.IsNullOrEmpty(lv) ? "1" : lv;
            inputPos.value = pos;
        }
    }
}
