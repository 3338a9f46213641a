/*
 * Links a card id to a picture id with a display name, held as three serializable fields behind
 * same-named properties. GetOrder returns them as a three-row name/type table.
 */
using UnityEngine;
using System;

[System.Serializable]
public class SystemSettingPicture : BaseProtocol
{
    public int _cardID;
    public string _Name;
    public int _pictureID;
    /// <summary>
    /// All fields start at their defaults: both ids 0 and Name null.
    /// </summary>
    public SystemSettingPicture() { }

    public string[,] GetOrder()
    {
        return new string[,] { {"cardID","int"},{"Name","string"},{"pictureID","int"}};
    }

    #region ///properties
    public int cardID
    {
        get
        {
            return _cardID;
        }
        set
        {
            _cardID = value;
        }
    }
    public string Name
    {
        get
        {
            return _Name;
        }
        set
        {
            _Name = value;
        }
    }
    public int pictureID
    {
        get
        {
            return _pictureID;
        }
        set
        {
            _pictureID = value;
        }
    }
    #endregion
}
