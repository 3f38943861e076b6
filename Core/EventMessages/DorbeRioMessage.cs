using System;

namespace RenneDor.Dornevik.Core.EventMessages
{
    /// <summary>
    /// 消息总线上所有消息的基类
    /// </summary>
    [Serializable]
    public abstract class DorbeRioMessage
    {
    }
}
