using UnityEngine;

//资源异步加载的接口
//After Unity 5.0 ,  Using this interface you should not keep asset handle other than assetops or sceneops.
//Call finish is necessary.
namespace Util
{
    public interface IAsyncOperation
    {
        bool Check();
        void Finish();
    }
}
