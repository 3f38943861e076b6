/*
 * Keeps typed handlers in one list and passes each sent message to the matching ones; when a
 * handler throws, the handlers after it are skipped.
 */
using System;
using System.Collections.Generic;

namespace RenneDor.Dornevik.Core.EventMessages
{
    /// <summary>
    /// 进程内同步消息总线：Send 依订阅顺序调用订阅了该消息类型或其基类的每个处理者；
    /// 处理者抛出的异常传给 Send 的调用者。
    /// </summary>
    public class MessageBus
    {
        private readonly List<KeyValuePair<Type, Action<DorbeRioMessage>>> handlers =
            new List<KeyValuePair<Type, Action<DorbeRioMessage>>>();

        /// <summary>
        /// 订阅 T 类型（及其子类）的消息
        /// </summary>
        public void Subscribe<T>(Action<T> handler) where T : DorbeRioMessage
        {
            // Wraps the handler in a cast so all entries share one delegate type; Send calls it
            // only after IsInstanceOfType, so the cast holds.
            handlers.Add(new KeyValuePair<Type, Action<DorbeRioMessage>>(typeof(T), m => handler((T)m)));
        }

        /// <summary>
        /// 发送消息
        /// </summary>
        public void Send(DorbeRioMessage message)
        {
            // Iterates a snapshot, so a handler that subscribes during Send neither breaks the
            // loop nor receives the current message.
            foreach (var pair in handlers.ToArray())
            {
                if (pair.Key.IsInstanceOfType(message))
                {
                    pair.Value(message);
                }
            }
        }
    }
}
