/*
 * Converts a DialogueExItem into a _DialogueData for the dialogue frame. Each of its two actors is
 * parsed from a text field into a _DialogueRole that holds a face id and enter and leave flags.
 */
using System;
using cambrian.ctr;
using cambrian.tools;
using UnityEngine;
using HS;
using ICSharpCode.SharpZipLib.Zip;
using System.Xml.Serialization;
using System.Security;

public class _DialogueRole
{
    public int FaceId;
    public bool IsEnter;
    public bool IsLeave;

    public _DialogueRole(string str)
    {
        // A null or empty string, or "0", means no actor: the face is 0 and both flags are false.
        if(string.IsNullOrEmpty(str) || str.Equals("0"))
        {
            FaceId = 0;
            IsEnter = false;
            IsLeave = false;
        }
        else
        {
            // Expects three '#'-separated integers. For example, "12#1#0" gives face 12, entering
            // and not leaving. Any nonzero flag counts as true, and fewer parts or non-numeric
            // parts throw.
            string[] strCell = str.Split('#');
            FaceId = int.Parse(strCell[0]);
            IsEnter = int.Parse(strCell[1]) == 0 ? false : true;
            IsLeave = int.Parse(strCell[2]) == 0 ? false : true;
        }
    }
}

public class _DialogueData
{
    /// <summary>
    /// Indexes into Actors: slot 0 holds the left role and slot 1 the right.
    /// </summary>
    public const int OFFSET_LEFT = 0;
    public const int OFFSET_RIGHT = 1;

    public int Id;
    public int NextId;
    public bool IsLeftSpeak;
    public _DialogueRole[] Actors;
    public string Content;
    public float OutputSpeed;

    public _DialogueData()
    {
        this.Actors = new _DialogueRole[2];
    }

    public static _DialogueData CopyData(DialogueExItem item)
    {
        _DialogueData data = new _DialogueData();

        data.Id = item.Id;
        data.NextId = item.NextId;
        data.IsLeftSpeak = item.IsLeft;
        data.Actors[_DialogueData.OFFSET_LEFT] = new _DialogueRole(item.LeftInfo);
        data.Actors[_DialogueData.OFFSET_RIGHT] = new _DialogueRole(item.RightInfo);
        data.Content = item.Content;        
        data.OutputSpeed = item.OutputSpeed;

        return data;
    }
}
