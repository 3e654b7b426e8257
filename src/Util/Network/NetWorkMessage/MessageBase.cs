/*
 * Base types for pooled network messages. ProcesserBase<T,U> deserializes a protobuf T into
 * m_ProtoObj, where U is the concrete message class itself. This gives every concrete class its
 * own static MessageBuilder<U>, which lazily creates a MessagePool<U> and hands out pooled
 * instances. PoolUnInitObject sends an instance back to that same pool.
 */
using System.IO;
using Util.Pool;
using ProtoBuf;

namespace Util.Network.NetWorkMessage
{
    /// <summary>
    /// 消息基础类
    /// </summary>
    public abstract class MessageBase : IPoolObjectBase
    {
        /// <summary>
        /// 当接收到消息时的事件
        /// </summary>
        public abstract void process();

        public abstract void Create(MemoryStream stream);
        public abstract void PoolUnInitObject();


        public void PoolInitObject()
        {

        }
        public abstract class Builder
        {
            public abstract MessageBase Create();
        }
    }

    //消息构造
    public class MessageBuilder<T> : MessageBase.Builder where T : MessageBase, IPoolObjectBase, new()
    {
        public MessagePool<T> m_pool;

        public override MessageBase Create()
        {
            // Pool is created on first Create, so Release expects Create to have run at least
            // once.
            if (m_pool == null)
            {
                m_pool = new MessagePool<T>();
            }

            return m_pool.Spawn();
        }

        public void Release(T message)
        {
            m_pool.Recycle(message);
        }
    }

    public abstract class ProcesserBase<T, U> : MessageBase where U : MessageBase, new()
    {
        /// <summary>
        /// Static per closed generic type, so each distinct U has its own builder and pool.
        /// </summary>
        public static MessageBuilder<U> m_builder;

        public T m_ProtoObj;
        public static MessageBuilder<U> GetBuilder()
        {
            if (m_builder == null)
                m_builder = new MessageBuilder<U>();
            return m_builder;
        }

        public override void Create(MemoryStream stream)
        {
            // protobuf-net reads a T starting at the stream's current position.
            m_ProtoObj = Serializer.Deserialize<T>(stream);
        }

        public override void PoolUnInitObject()
        {
            // Uses the static builder, so GetBuilder must have run first; the as-cast yields null
            // for an object that is not a U, and Recycle ignores null.
            m_builder.m_pool.Recycle(this as U);
        }
    }
}
