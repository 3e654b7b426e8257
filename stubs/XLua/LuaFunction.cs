// Stand-in for the xLua runtime's LuaFunction (xLua is not served by a registry), over an NLua function.
using System;
using System.Linq;
using System.Linq.Expressions;

namespace XLua
{
    public class LuaFunction : IDisposable
    {
        readonly LuaEnv env;
        internal readonly NLua.LuaFunction function;

        internal LuaFunction(LuaEnv env, NLua.LuaFunction function)
        {
            this.env = env;
            this.function = function;
        }

        public object[] Call(params object[] args)
        {
            return env.Wrap(function.Call(args.Select(LuaEnv.Unwrap).ToArray())) ?? new object[0];
        }

        public void Action<T>(T a)
        {
            Call(new object[] { a });
        }

        public TResult Func<T, TResult>(T a)
        {
            return (TResult)CallFor(typeof(TResult), new object[] { a });
        }

        public T Cast<T>()
        {
            return (T)env.Convert(this, typeof(T));
        }

        object CallFor(Type result, object[] args)
        {
            var ret = Call(args);
            return result == typeof(void) ? null : env.Convert(ret.Length > 0 ? ret[0] : null, result);
        }

        /// <summary>Builds a delegate of the given type whose call runs this function.</summary>
        internal Delegate ToDelegate(Type delegateType)
        {
            var invoke = delegateType.GetMethod("Invoke");
            var ps = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            Expression body = Expression.Call(Expression.Constant(this), typeof(LuaFunction).GetMethod(nameof(CallFor), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance),
                Expression.Constant(invoke.ReturnType), Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object)))));
            body = invoke.ReturnType == typeof(void) ? Expression.Block(typeof(void), body) : Expression.Convert(body, invoke.ReturnType);
            return Expression.Lambda(delegateType, body, ps).Compile();
        }

        public void Dispose()
        {
            function.Dispose();
        }
    }
}
