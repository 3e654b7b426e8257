/*
 * Abstract disposable base that requires subclasses to implement both Dispose and Release.
 */
using System;
namespace Util
{
	//持久对象基类
    public abstract class BaseObject : IDisposable
    {
        public abstract void Dispose();
        public abstract void Release();
      
    }
}
