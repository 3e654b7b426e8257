/*
 * Declares the pool contract, Clear, and the init and uninit hooks that pooled objects implement
 * to reset their state.
 */
namespace Util.Pool
{
    //对象池接口，集合类都要实现此接口
    public interface IPool
    {
        void Clear();
    }

    //表示该对象放入池内后需要进行的操作定义，需要重置属性值的类都要实现此接口
    public interface IPoolObjectBase
    {
        void PoolInitObject();
        void PoolUnInitObject();
    }
}
