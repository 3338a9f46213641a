using System;
using LitJson;
using ProtocolServiceNamespace;
using Utils;

/// <summary>
/// 协议包数据封装类
/// </summary>
public class ProtocolBody
{
    /// <summary>
    /// 协议ID
    /// </summary>
    public Int32 ProtocolId;

    /// <summary>
    /// 具体协议数据
    /// </summary>
    public Object Info;
}
