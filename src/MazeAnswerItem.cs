/*
 * Holds one maze question record: an int id, three strings and an int answer, each behind a
 * pass-through property; GetOrder lists the five columns in declaration order.
 */
using UnityEngine;
using System;

[Serializable]
public class MazeAnswerItem : BaseProtocol {
    public int _id;
    public string _content;
    public string _a;
    public string _b;
    /// <summary>
    /// answer is stored as an int with no range check; the class does not tie its value to a or b.
    /// </summary>
    public int _answer;

    #region implemented abstract members of Config
    public MazeAnswerItem() {

    }

    public string[,] GetOrder() {
        string[,] Order = new string[5, 2] { { "id", "int" }, { "content", "string" }, { "a", "string" }, { "b", "string" }, { "answer", "int" } };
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

    public string content {
        get {
            return _content;
        }
        set {
            _content = value;
        }
    }

    public string a {
        get {
            return _a;
        }
        set {
            _a = value;
        }
    }

    public string b {
        get {
            return _b;
        }
        set {
            _b = value;
        }
    }

    public int answer {
        get {
            return _answer;
        }
        set {
            _answer = value;
        }
    }
}
