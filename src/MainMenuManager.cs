/*
 * A main-menu view with helpers for timed activity entries. countdown and IsOpen look up an entry
 * by index in the MainMenuModel singleton and require the leader's level to reach its grade. They
 * then split its '-' date and ':' time strings through timeString into a DateTime and compare it
 * with the local clock. addDepth and beGray restyle the sprites under a named child of this view,
 * and getword cuts text into fixed-size pieces.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class MainMenuManager : BaseUIView
{

    public MainMenuManager()
    {
    }

    public override void InitUI(string modelName)
    {
        IsOpenTweener = false;
        IsDestroy = false;
        IsDepthSort = true;
        base.InitUI(modelName);
    }

    protected override void UpdateExcute()
    {
        base.UpdateExcute();
    }

    //增加消息串里面物体的深度
    public void addDepth(string rootName,int deep) {
        // Each direct child's sprite depth becomes that child's UIWidget depth plus deep (5 + 10 =
        // 15). The call then recurses on the child's name, so grandchildren are shifted the same
        // way.
        GameObject MessageObj = UIManager.GetInstance().GetChildByName(gameObject, rootName, true);

        Transform MessageObjChilds = MessageObj.transform;
        
        for (int i = 0; i < MessageObjChilds.childCount; i++)
        {
            Transform child = MessageObjChilds.GetChild(i);
            if (child && child.gameObject) {
                UISprite sprite = child.GetComponent<UISprite>();
                sprite.depth = child.GetComponent<UIWidget>().depth + deep;
                addDepth(child.name,deep);
            }
        }
    }

    //置灰显示
    public void beGray(string rootName,bool isBeGray) {
        GameObject MessageObj = UIManager.GetInstance().GetChildByName(gameObject, rootName, true);

        Transform MessageObjChilds = MessageObj.transform;

        // Only direct children are recoloured, either to 0.3 grey or back to white, so nested
        // sprites keep their colour.
        for (int i = 0; i < MessageObjChilds.childCount; i++)
        {
            Transform child = MessageObjChilds.GetChild(i);
            if (child && child.gameObject)
            {
                if (isBeGray)
                {
                    child.GetComponent<UISprite>().color = GameTools.CreateColor(0.3f, 0.3f, 0.3f);
                }
                else
                {
                    child.GetComponent<UISprite>().color = GameTools.CreateColor(1, 1, 1);
                }
                
            }
        }
    }

    public string countdown(int index) {
        MainMenuAdventureTime data = MainMenuModel.GetInstance().MainMenuAdventureTimeDictionary[index] as MainMenuAdventureTime;
        int grade = data.grade;
        string dateText = data.data;
        string timeText = data.timeBegin;

        if (Leader.Instance.Level >= grade ) {

            
            string[] dateParts = this.timeString(dateText, '-');
            string[] timeParts = this.timeString(timeText, ':');
           
            System.DateTime dateTest = new System.DateTime(int.Parse(dateParts[0]), int.Parse(dateParts[1]), int.Parse(dateParts[2]), int.Parse(timeParts[0]), int.Parse(timeParts[1]), int.Parse(timeParts[2]));
            System.DateTime dateCurrent = System.DateTime.Now;
            // A value is returned only on the entry's own date, once its start time has passed.
            // With a start of 10:00:00 and now 10:05:30.25, the TimeSpan text is 00:05:30.2500000,
            // and its first 8 characters give 00:05:30. Every other case returns null.
            if (dateTest.Date == dateCurrent.Date && dateTest.TimeOfDay <= dateCurrent.TimeOfDay)
            {
                return (dateCurrent.TimeOfDay - dateTest.TimeOfDay).ToString().Substring(0,8);
            }
        }
        return null;
    }

    public string[] timeString(string timeName, char sign)
    {
        return timeName.Split(sign);
    }

    public bool IsOpen(int index)
    {
        MainMenuAdventureTime data = MainMenuModel.GetInstance().MainMenuAdventureTimeDictionary[index] as MainMenuAdventureTime;
        int grade = data.grade;
        string dateText = data.data;
        string timeText = data.timeEnd;

        if (Leader.Instance.Level >= grade)
        {


            string[] dateParts = this.timeString(dateText, '-');
            string[] timeParts = this.timeString(timeText, ':');

            System.DateTime dateTest = new System.DateTime(int.Parse(dateParts[0]), int.Parse(dateParts[1]), int.Parse(dateParts[2]), int.Parse(timeParts[0]), int.Parse(timeParts[1]), int.Parse(timeParts[2]));
            System.DateTime dateCurrent = System.DateTime.Now;
            // A past date gives true at any time, and so does today while the end time has not
            // passed. A future date, today after the end time, or too low a level gives false.
            if (dateTest.Date <= dateCurrent.Date)
            {
                if (dateTest.TimeOfDay < dateCurrent.TimeOfDay && dateTest.Date >= dateCurrent.Date)
                {
                    return false;
                }
                return true;
            }
        }
        return false;
    }

    public List<string> getword(string name, int length)
    {
        List<string> sentence = new List<string>();

        int index = 0;
        // Chunks of length characters are taken until the remainder fits, so "abcdefg" with 3
        // gives abc, def, g. An empty name gives an empty list.
        while (index < name.Length)
        {

            if (index + length < name.Length)
            {
                sentence.Add(name.Substring(index, length));
                index += length;
            }
            else
            {
                sentence.Add(name.Substring(index, name.Length - index));
                index = name.Length;
            }

        }
        return sentence;
    }
    
}
