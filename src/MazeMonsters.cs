/*
 * Holds one maze monster group: an int id, monster and lineup strings and an int gsMatch, behind
 * lower-case properties.
 */
using UnityEngine;
using System;

[Serializable]
public class MazeMonsters : BaseProtocol {
    public int _Id;
    /// <summary>
    /// GetOrder's "monsters" row names the monsters property, which wraps this singular _monster
    /// field; likewise "id" maps to _Id.
    /// </summary>
    public string _monster;
    public int _gsMatch;
    public string _lineup;

    #region implemented abstract members of Config

    public MazeMonsters() {

    }

    /// <summary>
    /// A new array is built per call; its rows follow the field order.
    /// </summary>
    public string[,] GetOrder() {
        string[,] Order = new string[4, 2] { { "id", "int" }, { "monsters", "string" }, { "gsMatch", "int" }, { "lineup", "string" } };
        return Order;
    }
    #endregion

    public int id {
        get {
            return _Id;
        }
        set {
            _Id = value;
        }
    }

    public string monsters {
        get {
            return _monster;
        }
        set {
            _monster = value;
        }
    }

    public int gsMatch {
        get {
            return _gsMatch;
        }
        set {
            _gsMatch = value;
        }
    }

    public string lineup {
        get {
            return _lineup;
        }
        set {
            _lineup = value;
        }
    }
}
