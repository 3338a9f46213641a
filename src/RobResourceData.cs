/*
 * Holds one resource record, an int id, an int type and a name string, behind lower-case
 * properties whose names GetOrder uses for its three rows.
 */
using UnityEngine;
using System;

[Serializable]
public class RobResourceData : BaseProtocol {
    public int _id;
    public int _type;
    public string _name;

    #region implemented abstract members of Config
    public RobResourceData() {

    }

    /// <summary>
    /// Returns a fresh array each call, so changes a caller makes to it do not affect later calls.
    /// </summary>
    public string[,] GetOrder() {
        string[,] Order = new string[3, 2] { { "id", "int" }, { "type", "int" }, { "name", "string" } };
        return Order;
    }
    #endregion

    public int id {
        get {
            return _id;
        }
        set {
            _id = value;
        }
    }

    public int type {
        get {
            return _type;
        }
        set {
            _type = value;
        }
    }

    public string name {
        get {
            return _name;
        }
        set {
            _name = value;
        }
    }
}
